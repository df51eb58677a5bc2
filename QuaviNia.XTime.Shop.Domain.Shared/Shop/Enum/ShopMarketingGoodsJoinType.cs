namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 商品加入方式（指定商品、指定分类、指定标签）
/// </summary>
public enum ShopMarketingGoodsJoinType
{
    /// <summary>
    /// 指定商品
    /// </summary>
    Goods = 1,

    /// <summary>
    /// 指定分类
    /// </summary>
    Category = 2,

    /// <summary>
    /// 指定标签
    /// </summary>
    Tag = 3
}
