using System;
using QuaviNia.XTime.Common.Enum.Invoice;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopTotalOrderInvoice;

/// <summary>
/// Field for field the same as ShopTotalOrderInvoicePageResponseDto, so a field added to one is not
/// present in the other. InvoiceTime and CreateTime cannot be null and hold DateTime.MinValue when
/// unset. The property name CompanyMoblie is used as written, so renaming it changes the serialised
/// name.
/// </summary>
public class ShopTotalOrderInvoiceInfoResponseDto
{
    /// <summary>
    /// Id
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 总订单Id
    /// </summary>
    public Guid TotalOrderId { get; set; }


    /// <summary>
    /// 关联的总订单编号
    /// </summary>
    public string TotalNo { get; set; }

    /// <summary>
    /// 开票金额
    /// </summary>
    public decimal InvoiceAmount { get; set; }

    /// <summary>
    /// 开票状态
    /// </summary>
    public InvoiceStatus InvoiceStatus { get; set; }

    /// <summary>
    /// 开票类型
    /// </summary>
    public InvoiceType InvoiceType { get; set; }

    /// <summary>
    /// 开票税票类型;推荐使用普通发票
    /// </summary>
    public TaxInvoiceType TaxInvoiceType { get; set; }

    /// <summary>
    /// 发票抬头类型
    /// </summary>
    public InvoiceTitleType InvoiceTitleType { get; set; }

    /// <summary>
    /// 发票抬头
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// 纳税人识别号，单位必填
    /// </summary>
    public string TaxpayerNo { get; set; }

    /// <summary>
    /// 开户银行，单位选填
    /// </summary>
    public string OpeningBank { get; set; }

    /// <summary>
    /// 银行账户，单位选填
    /// </summary>
    public string BankAccount { get; set; }

    /// <summary>
    /// 公司地址，单位选填
    /// </summary>
    public string CompanyAddress { get; set; }

    /// <summary>
    /// 公司电话，单位选填
    /// </summary>
    public string CompanyMoblie { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    public string Remark { get; set; }

    /// <summary>
    /// 电子邮箱
    /// </summary>
    public string Email { get; set; }

    /// <summary>
    /// 开票时间
    /// </summary>
    public DateTime InvoiceTime { get; set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime CreateTime { get; set; }
}
