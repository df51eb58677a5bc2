namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 奖品领取状态
/// </summary>
public enum PrizeReceiveStatus
{
    /// <summary>
    /// 未领取
    /// </summary>
    NotReceived = 0,

    /// <summary>
    /// 已领取
    /// </summary>
    Received = 1
}
