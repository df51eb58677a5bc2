namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 售后单列表状态
/// </summary>
public enum AfterSaleOrderListStatus
{
    /// <summary>
    /// 全部
    /// </summary>
    All = 0,

    /// <summary>
    /// 处理中
    /// </summary>
    Processing = 1,

    /// <summary>
    /// 已完成
    /// </summary>
    Finished = 2,

    /// <summary>
    /// 已关闭
    /// </summary>
    Closed = 3
}
