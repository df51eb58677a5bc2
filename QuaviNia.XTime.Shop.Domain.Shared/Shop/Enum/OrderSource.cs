namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 订单来源
/// </summary>
public enum OrderSource
{
    /// <summary>
    /// 商城
    /// </summary>
    Shop = 0,

    /// <summary>
    /// 积分商城
    /// </summary>
    PointsMall = 1,

    /// <summary>
    /// 接龙
    /// </summary>
    GroupSolitaire = 2
}
