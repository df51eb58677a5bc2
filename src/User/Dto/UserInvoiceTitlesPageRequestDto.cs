/*
 * Filters for a paged list of invoice titles, derived from PagingBase.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Common.Enum.Invoice;

namespace QuaviNia.XTime.Shop.User.Dto
{
    /// <summary>
    /// Every filter except SiteCode is nullable, and null passes its check. IsDefault is a bool?,
    /// so it can be null, true or false. SiteCode must be 3 to 50 characters and Keyword at most
    /// 100. The two enum filters must name defined members when they are set.
    /// </summary>
    public class UserInvoiceTitlesPageRequestDto : PagingBase
    {
        /// <summary>
        /// 站点编码
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; } = null!;

        /// <summary>
        /// 关键词 抬头/纳税人识别号
        /// </summary>
        [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
        public string? Keyword { get; set; }

        /// <summary>
        /// 开票类型
        /// </summary>
        [EnumDataType(typeof(TaxInvoiceType), ErrorMessage = "未知类型")]
        public TaxInvoiceType? TaxInvoiceType { get; set; }

        /// <summary>
        /// 发票类型
        /// </summary>
        [EnumDataType(typeof(InvoiceTitleType), ErrorMessage = "未知类型")]
        public InvoiceTitleType? InvoiceTitleType { get; set; }

        /// <summary>
        /// 设为默认抬头
        /// </summary>
        public bool? IsDefault { get; set; }
    }
}
