namespace QuaviNia.XTime.Common.Enum.Invoice;

/// <summary>
/// 增值税发票类型，推荐使用普通发票
/// </summary>
public enum TaxInvoiceType
{
    /// <summary>
    /// 增值税普通发票
    /// </summary>
    Normal = 1,

    /// <summary>
    /// 增值税普通发票（同 Normal）
    /// </summary>
    NormalTicket = 1,

    /// <summary>
    /// 增值税专用发票
    /// </summary>
    Special = 2
}
