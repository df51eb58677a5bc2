namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 时间单位类型，0 天，1月，2年
/// </summary>
public enum TimeUnit
{
    /// <summary>
    /// 天
    /// </summary>
    Day = 0,

    /// <summary>
    /// 月
    /// </summary>
    Month = 1,

    /// <summary>
    /// 年
    /// </summary>
    Year = 2
}
