/*
 * Input for setting or clearing an invoice title's default flag.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.User.Dto
{
    /// <summary>
    /// Required cannot fail on a bool.
    /// </summary>
    public class UserInvoiceTitleIsDefaultRequestDto
    {
        /// <summary>
        /// 设为默认抬头
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public bool IsDefault { get; set; }
    }
}
