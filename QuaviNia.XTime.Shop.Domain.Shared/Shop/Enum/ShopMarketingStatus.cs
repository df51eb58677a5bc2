namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 营销活动状态
/// </summary>
public enum ShopMarketingStatus
{
    /// <summary>
    /// 未开始
    /// </summary>
    NotStarted = 0,

    /// <summary>
    /// 进行中
    /// </summary>
    InProgress = 1,

    /// <summary>
    /// 已结束
    /// </summary>
    Ended = 2,

    /// <summary>
    /// 已停止（手动停止）
    /// </summary>
    Stopped = 3
}
