using System;
using QuaviNia.XTime.Common.Enum.Invoice;

namespace QuaviNia.XTime.Shop.User.Dto
{
    /// <summary>
    /// One row of the invoice title page, with the same fields as the single title response.
    /// TaxpayerNo and the bank, address and phone fields may be null because they are optional on
    /// create.
    /// </summary>
    public class UserInvoiceTitlesPageResponseDto
    {
        /// <summary>
        /// Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 开票类型
        /// </summary>
        public TaxInvoiceType TaxInvoiceType { get; set; }

        /// <summary>
        /// 发票类型
        /// </summary>
        public InvoiceTitleType InvoiceTitleType { get; set; }

        /// <summary>
        /// 抬头
        /// </summary>
        public string Title { get; set; } = null!;

        /// <summary>
        /// 纳税人识别号
        /// </summary>
        public string? TaxpayerNo { get; set; }

        /// <summary>
        /// 开户银行
        /// </summary>
        public string? OpeningBank { get; set; }

        /// <summary>
        /// 银行账号
        /// </summary>
        public string? BankAccount { get; set; }

        /// <summary>
        /// 公司地址
        /// </summary>
        public string? CompanyAddress { get; set; }

        /// <summary>
        /// 公司手机号
        /// </summary>
        public string? CompanyMoblie { get; set; }

        /// <summary>
        /// 设为默认抬头
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
