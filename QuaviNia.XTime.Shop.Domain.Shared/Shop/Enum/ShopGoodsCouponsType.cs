namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 优惠券可用范围
/// </summary>
public enum ShopGoodsCouponsType
{
    /// <summary>
    /// 全部商品
    /// </summary>
    All = 0,

    /// <summary>
    /// 指定商品可用
    /// </summary>
    Include = 1,

    /// <summary>
    /// 指定商品不可用
    /// </summary>
    Exclude = 2
}
