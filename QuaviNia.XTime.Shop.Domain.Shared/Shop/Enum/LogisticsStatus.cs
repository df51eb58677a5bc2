namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 物流单状态
/// </summary>
public enum LogisticsStatus
{
    /// <summary>
    /// 待揽收
    /// </summary>
    WaitPickup = 0,

    /// <summary>
    /// 运输中
    /// </summary>
    InTransit = 1,

    /// <summary>
    /// 派件中
    /// </summary>
    Delivering = 2,

    /// <summary>
    /// 已签收
    /// </summary>
    Signed = 3,

    /// <summary>
    /// 异常
    /// </summary>
    Exception = 4
}
