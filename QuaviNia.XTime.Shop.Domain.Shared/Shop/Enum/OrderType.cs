namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 订单类型：0普通订单，1秒杀订单，2拼团订单
/// </summary>
public enum OrderType
{
    /// <summary>
    /// 普通订单
    /// </summary>
    Normal = 0,

    /// <summary>
    /// 秒杀订单
    /// </summary>
    Seckill = 1,

    /// <summary>
    /// 拼团订单
    /// </summary>
    GroupBuy = 2
}
