/*
 * Input for changing an invoice title, using the same field checks as the create request.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Common.Enum.Invoice;

namespace QuaviNia.XTime.Shop.User.Dto
{
    /// <summary>
    /// Unlike CreateUserInvoiceTitleRequestDto, it has no SiteCode or TaxInvoiceType member, so
    /// neither is validated here. Title must be non-blank and at most 200 characters. Null optional
    /// strings pass, and only overlong ones fail. IsDefault starts false, so a request that omits
    /// it reads as false.
    /// </summary>
    public class UpdateUserInvoiceTitleRequestDto
    {
        /// <summary>
        /// 发票类型
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(InvoiceTitleType), ErrorMessage = "未知类型")]
        public InvoiceTitleType InvoiceTitleType { get; set; }

        /// <summary>
        /// 抬头
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(200)]
        public string Title { get; set; } = null!;

        /// <summary>
        /// 税号
        /// </summary>
        [MaxLength(32)]
        public string? TaxpayerNo { get; set; }

        /// <summary>
        /// 开户银行
        /// </summary>
        [MaxLength(100)]
        public string? OpeningBank { get; set; }

        /// <summary>
        /// 银行账号
        /// </summary>
        [MaxLength(100)]
        public string? BankAccount { get; set; }

        /// <summary>
        /// 公司地址
        /// </summary>
        [MaxLength(500)]
        public string? CompanyAddress { get; set; }

        /// <summary>
        /// 公司手机号
        /// </summary>
        [MaxLength(100)]
        public string? CompanyMoblie { get; set; }

        /// <summary>
        /// 设为默认抬头
        /// </summary>
        public bool IsDefault { get; set; } = false;
    }
}
