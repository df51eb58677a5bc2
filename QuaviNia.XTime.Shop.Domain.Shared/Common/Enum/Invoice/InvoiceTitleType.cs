namespace QuaviNia.XTime.Common.Enum.Invoice;

/// <summary>
/// 发票抬头类型
/// </summary>
public enum InvoiceTitleType
{
    /// <summary>
    /// 个人
    /// </summary>
    Personal = 1,

    /// <summary>
    /// 企业
    /// </summary>
    Company = 2
}
