using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 营销分页查询请求 
    /// </summary>
    [Serializable]
    public class ShopMarketingPageRequestDto : PagingBase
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
        /// 营销类型
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(ShopMarketingType), ErrorMessage = "未知类型")]
        public ShopMarketingType Type { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        [EnumDataType(typeof(ShopMarketingStatus), ErrorMessage = "未知类型")]
        public ShopMarketingStatus? Status { get; set; }

        /// <summary>
        /// 搜索关键字
        /// </summary>
        [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Keyword { get; set; }


    }
}
