namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 权益卡领取类型：免费、付费
/// </summary>
public enum EquityCardGetType
{
    /// <summary>
    /// 免费
    /// </summary>
    Free = 0,

    /// <summary>
    /// 付费
    /// </summary>
    Paid = 1
}
