namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 优惠单位类型，扣减金额、折扣
/// </summary>
public enum ShopMarketingDiscountConfigUnitType
{
    /// <summary>
    /// 扣减金额
    /// </summary>
    Money = 1,

    /// <summary>
    /// 折扣
    /// </summary>
    Discount = 2
}
