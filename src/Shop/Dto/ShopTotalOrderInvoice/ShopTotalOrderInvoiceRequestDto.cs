/*
 * Invoice application for one total order, checked by data annotations: site and channel codes,
 * order id, amount, invoice kinds, title details and e-mail. InvoiceType and TaxInvoiceType start
 * as ElectronicInvoice and NormalTicket, so a client that omits them gets those values.
 * InvoiceTitleType has no initializer, so an omitted value is the enum's zero value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Common.Enum.Invoice;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopTotalOrderInvoice;

/// <summary>
/// Amounts from 0 up to decimal.MaxValue pass, so -1 fails; each enum field must hold a defined
/// member, Title and Email are required with caps of 200 and 100 characters, and the taxpayer,
/// bank, address, phone and remark fields are optional with length caps only.
/// </summary>
public class ShopTotalOrderInvoiceRequestDto
{
    /// <summary>
    /// Both codes must be non-null, non-empty and 3 to 50 characters long; in the messages {0}
    /// becomes the property name and {1} the limit.
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    public string SiteCode { get; set; }

    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    public string ChannelCode { get; set; }

    /// <summary>
    /// 总订单id
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public Guid TotalOrderId { get; set; }

    /// <summary>
    /// 开票金额
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [Range(0d, (double)decimal.MaxValue)]
    public decimal InvoiceAmount { get; set; }

    /// <summary>
    /// 开票类型
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [EnumDataType(typeof(InvoiceType), ErrorMessage = "未知类型")]
    public InvoiceType InvoiceType { get; set; } = InvoiceType.ElectronicInvoice;
    /// <summary>
    /// 开票税票类型;推荐使用普通发票
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [EnumDataType(typeof(TaxInvoiceType), ErrorMessage = "未知类型")]
    public TaxInvoiceType  TaxInvoiceType { get; set; } = TaxInvoiceType.NormalTicket;


    /// <summary>
    /// 发票抬头类型
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [EnumDataType(typeof(InvoiceTitleType), ErrorMessage = "未知类型")]
    public InvoiceTitleType InvoiceTitleType { get; set; }

    /// <summary>
    /// 发票抬头
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(200)]
    public string Title { get; set; }

    /// <summary>
    /// 纳税人识别号，单位必填
    /// </summary>
    [MaxLength(32)]
    public string TaxpayerNo { get; set; }

    /// <summary>
    /// 开户银行，单位选填
    /// </summary>
    [MaxLength(100)]
    public string OpeningBank { get; set; }

    /// <summary>
    /// 银行账户，单位选填
    /// </summary>
    [MaxLength(100)]
    public string BankAccount { get; set; }

    /// <summary>
    /// 公司地址，单位选填
    /// </summary>
    [MaxLength(500)]
    public string CompanyAddress { get; set; }

    /// <summary>
    /// 公司电话，单位选填
    /// </summary>
    [MaxLength(100)]
    public string CompanyMoblie { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    [MaxLength(200)]
    public string Remark { get; set; }

    /// <summary>
    /// 电子邮箱
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(100)]
    public string Email { get; set; }
}
