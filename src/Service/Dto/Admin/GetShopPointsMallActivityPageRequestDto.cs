/*
 * Query for one page of a store's points-mall activities, narrowed by an optional activity type
 * and keyword; the paging fields come from PagingBase.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Service.Dto.Admin
{
    /// <summary>
    /// ActivityType is nullable, and a null value passes [EnumDataType], so leaving it out does not
    /// fail validation.
    /// </summary>
    public class GetShopPointsMallActivityPageRequestDto : PagingBase
    {
        /// <summary>
        /// 门店编号(唯一)
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// 活动类型
        /// </summary>
        [EnumDataType(typeof(ProbabilityGamesType), ErrorMessage = "未知类型")]
        public ProbabilityGamesType? ActivityType { get; set; }

        /// <summary>
        /// 关键字搜索
        /// </summary>
        [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Keyword { get; set; }
    }
}
