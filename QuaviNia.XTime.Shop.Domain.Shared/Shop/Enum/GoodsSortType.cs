namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 商品排序类型
/// </summary>
public enum GoodsSortType
{
    /// <summary>
    /// 最新
    /// </summary>
    Newest = 0,

    /// <summary>
    /// 销量
    /// </summary>
    Sales = 1,

    /// <summary>
    /// 价格从低到高
    /// </summary>
    PriceAsc = 2,

    /// <summary>
    /// 价格从高到低
    /// </summary>
    PriceDesc = 3
}
