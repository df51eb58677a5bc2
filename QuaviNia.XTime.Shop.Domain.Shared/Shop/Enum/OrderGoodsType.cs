namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 订单商品类型
/// </summary>
public enum OrderGoodsType
{
    /// <summary>
    /// 普通商品
    /// </summary>
    Normal = 0,

    /// <summary>
    /// 赠品
    /// </summary>
    Gift = 1,

    /// <summary>
    /// 积分商品
    /// </summary>
    Points = 2
}
