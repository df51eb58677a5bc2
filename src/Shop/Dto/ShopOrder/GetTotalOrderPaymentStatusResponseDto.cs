using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

/// <summary>
/// 订单详情--查询支付状态
/// </summary>
public class GetTotalOrderPaymentStatusResponseDto
{
    /// <summary>
    /// 总订单Id
    /// </summary>
    public Guid TotalOrderId { get; set; }

    /// <summary>
    /// 订单状态
    /// </summary>
    public OrderStatus Status { get; set; }

    /// <summary>
    /// 支付状态
    /// </summary>
    public PaymentStatus PaymentStatus { get; set; }
}
