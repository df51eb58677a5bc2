/*
 * Request body naming a site and an inviter code; DataAnnotations validation rejects a missing
 * inviter code and a site code shorter than 3 or longer than 50 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Distribution.Dto
{
    public class CreateUserRelationshipRequestDto
    {
        /// <summary>
        /// 站点标识
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string siteCode { get; set; }

        /// <summary>
        /// 邀请人UserID
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string inviterCode { get; set; }
    }
}
