namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 活动商品种类
/// </summary>
public enum ShopMarketingGoodType
{
    /// <summary>
    /// 商品
    /// </summary>
    Goods = 1,

    /// <summary>
    /// 商品规格
    /// </summary>
    Sku = 2
}
