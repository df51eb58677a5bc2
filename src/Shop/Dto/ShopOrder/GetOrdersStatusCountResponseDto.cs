using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

/// <summary>
/// 总订单各个状态统计
/// </summary>
public class GetOrdersStatusCountResponseDto
{
    /// <summary>
    /// 订单状态
    /// </summary>
    public OrderStatus Status { get; set; }

    /// <summary>
    /// 订单数量
    /// </summary>
    public int Count { get; set; }
}
