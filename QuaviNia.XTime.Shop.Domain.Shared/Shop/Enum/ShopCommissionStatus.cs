namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 佣金状态
/// </summary>
public enum ShopCommissionStatus
{
    /// <summary>
    /// 待结算
    /// </summary>
    Pending = 0,

    /// <summary>
    /// 已结算
    /// </summary>
    Settled = 1,

    /// <summary>
    /// 已回退（订单退款）
    /// </summary>
    RollBack = 2
}
