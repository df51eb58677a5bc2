using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

/// <summary>
/// 获取订单（预支付返回）
/// </summary>
public class GetTotalOrderResponseDto
{
    /// <summary>
    /// 总订单Id
    /// </summary>
    public Guid TotalOrderId { get; set; }

    /// <summary>
    /// 总订单号
    /// </summary>
    public string TotalOrderNo { get; set; }

    /// <summary>
    /// 合计支付金额
    /// </summary>
    public decimal TotalPayMoney { get; set; }

    /// <summary>
    /// 使用积分数量
    /// </summary>
    public int UsedPoints { get; set; }

    /// <summary>
    /// 订单状态
    /// </summary>
    public OrderStatus Status { get; set; }

    /// <summary>
    /// 支付状态
    /// </summary>
    public PaymentStatus PaymentStatus { get; set; }

    /// <summary>
    /// 下单时间
    /// </summary>
    public DateTime CreateTime { get; set; }

    /// <summary>
    /// 未支付超时关闭时间
    /// </summary>
    public DateTime? CloseTime { get; set; }
}
