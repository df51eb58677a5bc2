namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 售后筛选状态
/// </summary>
public enum SaleStatus
{
    /// <summary>
    /// 全部
    /// </summary>
    All = 0,

    /// <summary>
    /// 无售后
    /// </summary>
    None = 1,

    /// <summary>
    /// 售后中
    /// </summary>
    InAfterSale = 2
}
