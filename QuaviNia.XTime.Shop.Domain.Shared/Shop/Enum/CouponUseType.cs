namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 是否可以使用
/// </summary>
public enum CouponUseType
{
    /// <summary>
    /// 可以使用
    /// </summary>
    CanUse = 1,

    /// <summary>
    /// 不可使用
    /// </summary>
    CanNotUse = 2
}
