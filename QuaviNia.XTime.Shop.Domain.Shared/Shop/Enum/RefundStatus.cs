namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 退款状态
/// </summary>
public enum RefundStatus
{
    /// <summary>
    /// 无退款
    /// </summary>
    None = 0,

    /// <summary>
    /// 退款中
    /// </summary>
    Refunding = 1,

    /// <summary>
    /// 已退款
    /// </summary>
    Refunded = 2,

    /// <summary>
    /// 退款失败
    /// </summary>
    Failed = 3
}
