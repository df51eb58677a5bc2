namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 配送状态
/// </summary>
public enum DeliveryStatus
{
    /// <summary>
    /// 未发货
    /// </summary>
    NotDelivered = 0,

    /// <summary>
    /// 已发货
    /// </summary>
    Delivered = 1,

    /// <summary>
    /// 已收货
    /// </summary>
    Received = 2
}
