using QuaviNia.XTime.Common.Enum.Invoice;

namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 获取发票详情返回Dto
/// </summary>
public class ShopTotalOrderInvoiceResponseDto
{
    /// <summary>
    /// 发票Id
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 总订单Id
    /// </summary>
    public Guid TotalOrderId { get; set; }

    /// <summary>
    /// 总订单编号
    /// </summary>
    public string TotalNo { get; set; }

    /// <summary>
    /// 总订单实付金额
    /// </summary>
    public decimal TotalPayMoney { get; set; }

    /// <summary>
    /// 发票金额
    /// </summary>
    public decimal InvoiceAmount { get; set; }

    /// <summary>
    /// 发票状态
    /// </summary>
    public InvoiceStatus InvoiceStatus { get; set; }

    /// <summary>
    /// 发票类型
    /// </summary>
    public InvoiceType InvoiceType { get; set; }

    /// <summary>
    /// 增值税发票类型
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
    /// 纳税人识别号
    /// </summary>
    public string TaxpayerNo { get; set; }

    /// <summary>
    /// 开户银行
    /// </summary>
    public string OpeningBank { get; set; }

    /// <summary>
    /// 银行账号
    /// </summary>
    public string BankAccount { get; set; }

    /// <summary>
    /// 公司地址
    /// </summary>
    public string CompanyAddress { get; set; }

    /// <summary>
    /// 公司电话
    /// </summary>
    public string CompanyMoblie { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    public string Remark { get; set; }

    /// <summary>
    /// 邮箱地址
    /// </summary>
    public string Email { get; set; }

    /// <summary>
    /// 用户Id
    /// </summary>
    public Guid UserId { get; set; }

    /// <summary>
    /// 用户名称
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// 开票时间
    /// </summary>
    public DateTime InvoiceTime { get; set; }
    
    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime CreateTime { get; set; }
}
