/*
 * Public request for listing shop marketing activities. SiteCode and ChannelCode must each be 3 to
 * 50 characters long. Keyword, IsRecommend, MarketingType and ShopMarketingStatus are nullable and
 * optional, and EnumDataType lets null through while rejecting undefined numbers.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Public
{
    public class GetShopMarketingListRequestDto
    {
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }
        
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string ChannelCode { get; set; }
        
        /// <summary>
        /// Keyword is capped at 100 characters, so a 101-character keyword fails validation.
        /// </summary>
        [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
        public string? Keyword { get; set; }

        /// <summary>
        /// This flag is nullable, so a request that omits it can be told apart from one that sends
        /// false.
        /// </summary>
        public bool? IsRecommend { get; set; }
        
        /// <summary>
        /// 活动类型
        /// </summary>
        [EnumDataType(typeof(ShopMarketingType), ErrorMessage = "未知类型")]
        public ShopMarketingType? MarketingType { get; set; }
        
        /// <summary>
        /// 活动状态
        /// </summary>
        [EnumDataType(typeof(ShopMarketingStatus), ErrorMessage = "未知类型")]
        public ShopMarketingStatus? ShopMarketingStatus { get; set; }
    }
}
