namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 拼团状态
/// </summary>
public enum ShopMarketingGroupBuyStatus
{
    /// <summary>
    /// 拼团中
    /// </summary>
    Grouping = 0,

    /// <summary>
    /// 拼团成功
    /// </summary>
    Success = 1,

    /// <summary>
    /// 拼团失败
    /// </summary>
    Failed = 2
}
