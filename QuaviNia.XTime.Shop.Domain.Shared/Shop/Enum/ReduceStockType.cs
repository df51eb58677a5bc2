namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 下单减库存方式（下单减库存，付款减库存）
/// </summary>
public enum ReduceStockType
{
    /// <summary>
    /// 下单减库存
    /// </summary>
    OrderReduce = 0,

    /// <summary>
    /// 付款减库存
    /// </summary>
    PayReduce = 1
}
