namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 有效期类型：固定时间、时长、无限期
/// </summary>
public enum ValidityType
{
    /// <summary>
    /// 固定时间
    /// </summary>
    FixedTime = 0,

    /// <summary>
    /// 时长
    /// </summary>
    Duration = 1,

    /// <summary>
    /// 无限期
    /// </summary>
    Unlimited = 2
}
