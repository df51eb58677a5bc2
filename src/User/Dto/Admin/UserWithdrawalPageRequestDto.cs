/*
 * Filters for a paged admin list of member withdrawals, derived from PagingBase.
 */
using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.User.Dto.Admin
{
    /// <summary>
    /// StartDate, EndDate and Status are optional, and a null Status passes EnumDataType. SiteCode
    /// is required and at most 50 characters, and it uses the default messages because no
    /// ErrorMessage is set.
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
        /// 站点编码
        /// </summary>
        [Required]
        [MaxLength(50)]
        public string SiteCode { get; set; }

        /// <summary>
        /// 当前状态 待审核，审核通过，审核不通过
        /// </summary>
        [EnumDataType(typeof(UserWithdrawalStatus), ErrorMessage = "未知类型")]
        public UserWithdrawalStatus? Status { get; set; }
    }
}
