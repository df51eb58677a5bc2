namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 子订单售后状态
/// </summary>
public enum OrderAfterSaleStatus
{
    /// <summary>
    /// 无售后
    /// </summary>
    None = 0,

    /// <summary>
    /// 售后中
    /// </summary>
    Processing = 1,

    /// <summary>
    /// 售后完成
    /// </summary>
    Finished = 2,

    /// <summary>
    /// 售后关闭
    /// </summary>
    Closed = 3
}
