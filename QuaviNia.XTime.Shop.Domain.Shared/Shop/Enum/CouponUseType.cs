namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 是否可以使用（用户优惠券的状态：未使用、已使用、已过期）
/// </summary>
public enum CouponUseType
{
    /// <summary>
    /// 可以使用
    /// </summary>
    CanUse = 1,

    /// <summary>
    /// 已使用
    /// </summary>
    Used = 2,

    /// <summary>
    /// 已过期
    /// </summary>
    Expired = 3
}
