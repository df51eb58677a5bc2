/*
 * Filters for a user's paged withdrawal list by date range and withdrawal type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.User.Dto
{
    /// <summary>
    /// Unlike the Admin namespace request of this name, it has no SiteCode or Status. A null Type
    /// passes EnumDataType.
    /// </summary>
    public class UserWithdrawalPageRequestDto : PagingBase
    {
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// 截至时间
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// 提现类型
        /// </summary>
        [EnumDataType(typeof(WithdrawalType), ErrorMessage = "未知类型")]
        public WithdrawalType? Type { get; set; }
    }
}
