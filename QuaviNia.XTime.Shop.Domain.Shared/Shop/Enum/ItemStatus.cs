namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 商品状态
/// </summary>
public enum ItemStatus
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
