namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 第N件优惠折扣类型
/// </summary>
public enum ShopMarketingNthDiscountType
{
    /// <summary>
    /// 打折
    /// </summary>
    Discount = 1,

    /// <summary>
    /// 免单
    /// </summary>
    Free = 2
}
