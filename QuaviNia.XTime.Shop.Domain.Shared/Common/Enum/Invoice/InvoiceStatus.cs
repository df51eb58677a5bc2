namespace QuaviNia.XTime.Common.Enum.Invoice;

/// <summary>
/// 发票状态
/// </summary>
public enum InvoiceStatus
{
    /// <summary>
    /// 未开票
    /// </summary>
    NotInvoiced = 0,

    /// <summary>
    /// 开票中
    /// </summary>
    Invoicing = 1,

    /// <summary>
    /// 已开票
    /// </summary>
    Invoiced = 2,

    /// <summary>
    /// 开票失败
    /// </summary>
    Failed = 3
}
