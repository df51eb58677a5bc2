namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 商品类型 1-实物商品 2-虚拟消费券商品 3-消费券 4-虚拟商品 5-权益卡 9-服务类商品
/// </summary>
public enum GoodsType
{
    /// <summary>
    /// 实物商品
    /// </summary>
    Real = 1,

    /// <summary>
    /// 虚拟消费券商品
    /// </summary>
    VirtualCoupon = 2,

    /// <summary>
    /// 消费券
    /// </summary>
    Coupon = 3,

    /// <summary>
    /// 虚拟商品
    /// </summary>
    Virtual = 4,

    /// <summary>
    /// 权益卡
    /// </summary>
    EquityCard = 5,

    /// <summary>
    /// 服务类商品
    /// </summary>
    Service = 9
}
