namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 上架时间类型
/// </summary>
public enum GoodsOpeningTimeType
{
    /// <summary>
    /// 立即上架
    /// </summary>
    Immediately = 0,

    /// <summary>
    /// 定时上架
    /// </summary>
    Scheduled = 1,

    /// <summary>
    /// 放入仓库
    /// </summary>
    InStock = 2
}
