/*
 * Paged filter for group solitaire entries in a site. SiteCode is required and must be 3 to 50
 * characters; type and keyword are optional.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class GetShopGroupSolitairePageRequestDto : PagingBase
    {
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }
        /// <summary>
        /// A null GroupSolitaireType passes validation, while a non-null value must be a defined
        /// member.
        /// </summary>
        [EnumDataType(typeof(GroupSolitaireType), ErrorMessage = "未知类型")]
        public GroupSolitaireType? GroupSolitaireType { get; set; }
        [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
        public string? Keyword { get; set; }
    }
}
