using System;
using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.User.Dto
{
    /// <summary>
    /// One month of withdrawals, with Date holding the year and month.
    /// </summary>
    public class UserWithdrawalPageResponseDto
    {
        /// <summary>
        /// 年月
        /// </summary>
        public string Date { get; set; }

        /// <summary>
        /// Withdrawals that fall in that month.
        /// </summary>
        public List<UserWithdrawalInfoDto> WithdrawalList { get; set; }
    }
    /// <summary>
    /// One withdrawal. Capital is the amount requested, and CreateTime is when it was applied for.
    /// </summary>
    public class UserWithdrawalInfoDto
    {
        public Guid Id { get; set; }

        /// <summary>
        /// 提现金额
        /// </summary>
        public decimal Capital { get; set; }

        /// <summary>
        /// 当前状态 待审核，审核通过，审核不通过
        /// </summary>
        public Enum.UserWithdrawalStatus Status { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Synopsis { get; set; }

        /// <summary>
        /// 提现方式
        /// </summary>
        public Enum.WithdrawalType Type { get; set; }


        /// <summary>
        /// 申请时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
