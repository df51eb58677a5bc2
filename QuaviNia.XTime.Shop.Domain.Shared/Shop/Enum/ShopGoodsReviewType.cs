namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 商品评价类型
/// </summary>
public enum ShopGoodsReviewType
{
    /// <summary>
    /// 好评
    /// </summary>
    Good = 1,

    /// <summary>
    /// 中评
    /// </summary>
    Medium = 2,

    /// <summary>
    /// 差评
    /// </summary>
    Bad = 3
}
