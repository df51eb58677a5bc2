namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 优惠类型
/// </summary>
public enum ShopMarketingDiscountType
{
    /// <summary>
    /// 减金额
    /// </summary>
    Money = 1,

    /// <summary>
    /// 打折
    /// </summary>
    Discount = 2,

    /// <summary>
    /// 一口价
    /// </summary>
    FixedPrice = 3
}
