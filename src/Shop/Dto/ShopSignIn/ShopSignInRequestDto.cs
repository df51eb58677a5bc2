/*
 * Request carrying only the site code, which must be non-empty and 3 to 50 characters long.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopSignIn
{
    public class ShopSignInRequestDto
    {
        /// <summary>
        /// 站点code
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }

    }
}
