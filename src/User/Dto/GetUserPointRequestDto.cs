/*
 * Filters for a paged list of a user's point changes, derived from PagingBase.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.User.Dto
{
    /// <summary>
    /// UserPointType is optional and null passes EnumDataType. SiteCode must be 3 to 50 characters.
    /// </summary>
    public class GetUserPointRequestDto : PagingBase
    {
        /// <summary>
        /// 站点CODE
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; } = null!;

        /// <summary>
        /// 积分类型
        /// </summary>
        [EnumDataType(typeof(UserPointType), ErrorMessage = "未知类型")]
        public UserPointType? UserPointType { get; set; }
    }
}
