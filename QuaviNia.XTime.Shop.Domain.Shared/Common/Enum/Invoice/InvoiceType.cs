namespace QuaviNia.XTime.Common.Enum.Invoice;

/// <summary>
/// 开票类型
/// </summary>
public enum InvoiceType
{
    /// <summary>
    /// 电子发票
    /// </summary>
    ElectronicInvoice = 1,

    /// <summary>
    /// 纸质发票
    /// </summary>
    PaperInvoice = 2
}
