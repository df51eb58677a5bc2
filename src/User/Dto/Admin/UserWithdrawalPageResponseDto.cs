using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.User.Dto.Admin
{
    /// <summary>
    /// One row of the admin withdrawal list. CreateId is nullable, so a row may have no creator id
    /// while CreateName still holds text. CreateTime is the application time.
    /// </summary>
    public class UserWithdrawalPageResponseDto
    {
        /// <summary>
        /// Id
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// 提现金额
        /// </summary>
        public decimal Capital { get; set; }

        /// <summary>
        /// 当前状态 待审核，审核通过，审核不通过
        /// </summary>
        public UserWithdrawalStatus Status { get; set; }

        /// <summary>
        /// 提现方式
        /// </summary>
        public WithdrawalType Type { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public Guid? CreateId { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateName { get; set; }

        /// <summary>
        /// 申请时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
