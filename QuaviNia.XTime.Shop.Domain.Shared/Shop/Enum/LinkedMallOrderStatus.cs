namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// LinkedMall订单状态
/// </summary>
public enum LinkedMallOrderStatus
{
    /// <summary>
    /// 待付款
    /// </summary>
    WaitPay = 0,

    /// <summary>
    /// 已付款
    /// </summary>
    Paid = 1,

    /// <summary>
    /// 已发货
    /// </summary>
    Shipped = 2,

    /// <summary>
    /// 已完成
    /// </summary>
    Finished = 3,

    /// <summary>
    /// 已关闭
    /// </summary>
    Closed = 4
}
