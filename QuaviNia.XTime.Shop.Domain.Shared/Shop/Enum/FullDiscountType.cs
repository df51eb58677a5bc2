namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 满减满折优惠类型
/// </summary>
public enum FullDiscountType
{
    /// <summary>
    /// 满减
    /// </summary>
    FullReduction = 1,

    /// <summary>
    /// 满折
    /// </summary>
    FullDiscount = 2
}
