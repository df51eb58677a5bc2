namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 优惠券类型
/// </summary>
public enum ShopCouponsType
{
    /// <summary>
    /// 满减券
    /// </summary>
    FullReduction = 1,

    /// <summary>
    /// 折扣券
    /// </summary>
    Discount = 2
}
