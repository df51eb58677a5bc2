namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 超额购买处理类型
/// </summary>
public enum TimeLimitExceedBuyType
{
    /// <summary>
    /// 超出部分按原价购买
    /// </summary>
    OriginalPrice = 0,

    /// <summary>
    /// 禁止购买
    /// </summary>
    Forbid = 1
}
