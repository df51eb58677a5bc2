namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 商品状态 0-下架 1-上架
/// </summary>
public enum GoodsStatus
{
    /// <summary>
    /// 下架
    /// </summary>
    OffShelf = 0,

    /// <summary>
    /// 上架
    /// </summary>
    OnShelf = 1
}
