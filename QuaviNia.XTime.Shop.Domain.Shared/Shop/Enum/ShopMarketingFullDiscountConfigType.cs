namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 满减满折优惠配置类型
/// </summary>
public enum ShopMarketingFullDiscountConfigType
{
    /// <summary>
    /// 满金额
    /// </summary>
    Amount = 1,

    /// <summary>
    /// 满件数
    /// </summary>
    Count = 2
}
