/*
 * Paged filter for activity pages, scoped by both site code and channel code. Each code is
 * required and must be 3 to 50 characters. Keyword is capped at 100 characters. Status and Type
 * are optional, and when given they must be defined enum values.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// A null Keyword passes MaxLength, and a null Status or Type passes EnumDataType, so only
    /// SiteCode and ChannelCode must be supplied.
    /// </summary>
    public class GetShopActivityPageRequestDto : PagingBase
    {
        /// <summary>
        /// 站点编码
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// 渠道编码
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string ChannelCode { get; set; }

        /// <summary>
        /// 页面名称
        /// </summary>
        [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Keyword { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        [EnumDataType(typeof(Status), ErrorMessage = "未知类型")]
        public Status? Status { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        [EnumDataType(typeof(ActivityPageType), ErrorMessage = "未知类型")]
        public ActivityPageType? Type { get; set; }
    }
}
