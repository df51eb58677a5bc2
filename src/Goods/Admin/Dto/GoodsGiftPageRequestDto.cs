/*
 * Paged gift query extending PagingBase; channel and site codes are both required and must be 3 to
 * 50 characters long.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Goods.Admin.Dto
{
    public class GoodsGiftPageRequestDto : PagingBase
    {
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string ChannelCode { get; set; }

        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// Optional and only capped at 100 characters, so null or empty passes validation.
        /// </summary>
        [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Keyword { get; set; }
    }
}
