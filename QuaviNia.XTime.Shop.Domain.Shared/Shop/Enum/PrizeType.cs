namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 奖品类型
/// </summary>
public enum PrizeType
{
    /// <summary>
    /// 未中奖
    /// </summary>
    None = 0,

    /// <summary>
    /// 积分
    /// </summary>
    Points = 1,

    /// <summary>
    /// 优惠券
    /// </summary>
    Coupon = 2,

    /// <summary>
    /// 商品
    /// </summary>
    Goods = 3,

    /// <summary>
    /// 权益卡
    /// </summary>
    EquityCard = 4
}
