/*
 * Input for requesting a withdrawal, with the same fields and checks as the Admin namespace
 * request.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.User.Dto
{
    /// <summary>
    /// Amount is compared as a double against an inclusive range, so 0 passes and -0.01 fails.
    /// SiteCode and ClientId fail when blank, and WithdrawalType must name a defined member.
    /// </summary>
    public class UserWithdrawalRequestDto
    {
        /// <summary>
        /// 站点编码
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string SiteCode { get; set; }

        /// <summary>
        /// 客户端Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string ClientId { get; set; }

        /// <summary>
        /// 提现金额
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [Range(0d, (double)decimal.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public decimal Amount { get; set; }
        
        /// <summary>
        /// 提现类型
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(WithdrawalType), ErrorMessage = "未知类型")]
        public WithdrawalType WithdrawalType { get; set; }
    }
}
