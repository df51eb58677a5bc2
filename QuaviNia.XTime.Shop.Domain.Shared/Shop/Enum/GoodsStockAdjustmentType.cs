namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 库存调整类型
/// </summary>
public enum GoodsStockAdjustmentType
{
    /// <summary>
    /// 增加库存
    /// </summary>
    Increase = 1,

    /// <summary>
    /// 减少库存
    /// </summary>
    Decrease = 2
}
