namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 订单状态。-1=已关闭，0=待付款，1=待发货，2=待收货，3=待提货，4=已完成
/// </summary>
public enum OrderStatus
{
    /// <summary>
    /// 已关闭
    /// </summary>
    Closed = -1,

    /// <summary>
    /// 待付款
    /// </summary>
    WaitPay = 0,

    /// <summary>
    /// 待发货
    /// </summary>
    WaitDelivery = 1,

    /// <summary>
    /// 待收货
    /// </summary>
    WaitReceive = 2,

    /// <summary>
    /// 待提货
    /// </summary>
    WaitPickup = 3,

    /// <summary>
    /// 已完成
    /// </summary>
    Finished = 4
}
