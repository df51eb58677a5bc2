namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 限时折扣类型
/// </summary>
public enum TimeLimitType
{
    /// <summary>
    /// 打折
    /// </summary>
    Discount = 1,

    /// <summary>
    /// 减价
    /// </summary>
    Reduce = 2,

    /// <summary>
    /// 一口价
    /// </summary>
    FixedPrice = 3
}
