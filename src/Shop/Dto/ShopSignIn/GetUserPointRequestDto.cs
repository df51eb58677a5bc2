/*
 * Paged query for point records, filtered by a required site code of 3 to 50 characters and an
 * optional point type.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopSignIn
{
    /// <summary>
    /// A null UserPointType passes validation; a non-null value must be a defined enum member.
    /// </summary>
    public class GetUserPointRequestDto:PagingBase
    {
        /// <summary>
        /// 站点Code
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }
        /// <summary>
        /// 积分相关类型
        /// </summary>
        [EnumDataType(typeof(UserPointType), ErrorMessage = "未知类型")]
        public UserPointType? UserPointType { get; set; }
    }
}
