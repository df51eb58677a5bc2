using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Order.Dto.Admin;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

/// <summary>
/// 总订单详情
/// </summary>
public class GetTotalOrderInfoResponseDto
{
    /// <summary>
    /// 主键
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 总订单号
    /// </summary>
    public string TotalOrderNo { get; set; }

    /// <summary>
    /// 订单类型
    /// </summary>
    public OrderType Type { get; set; }

    /// <summary>
    /// 订单状态
    /// </summary>
    public OrderStatus Status { get; set; }

    /// <summary>
    /// 支付状态
    /// </summary>
    public PaymentStatus PaymentStatus { get; set; }

    /// <summary>
    /// 售后状态
    /// </summary>
    public AfterSaleStatus AfterSaleStatus { get; set; }

    /// <summary>
    /// 配送类型
    /// </summary>
    public DeliveryType DeliveryType { get; set; }

    /// <summary>
    /// 总金额
    /// </summary>
    public decimal TotalAmount { get; set; }

    /// <summary>
    /// 邮费
    /// </summary>
    public decimal DeliveryMoney { get; set; }

    /// <summary>
    /// 优惠金额
    /// </summary>
    public decimal PromotionMoney { get; set; }

    /// <summary>
    /// 积分抵扣金额
    /// </summary>
    public decimal PointsDeductionMoney { get; set; }

    /// <summary>
    /// 使用积分数量
    /// </summary>
    public int UsedPoints { get; set; }

    /// <summary>
    /// 合计支付金额
    /// </summary>
    public decimal TotalPayMoney { get; set; }

    /// <summary>
    /// 下单时间
    /// </summary>
    public DateTime CreateTime { get; set; }

    /// <summary>
    /// 订单支付时间
    /// </summary>
    public DateTime? PayDate { get; set; }

    /// <summary>
    /// SKU订单
    /// </summary>
    public List<ShopOrderInfoDto> ShopOrder { get; set; }

    /// <summary>
    /// 收货地址
    /// </summary>
    public ShopOrderAddress ShopOrderAddress { get; set; }

    /// <summary>
    /// 拼团活动活动Id
    /// </summary>
    public Guid? GroupBuyId { get; set; }

    /// <summary>
    /// 拼团剩余人数
    /// </summary>
    public int? GroupBuyRemainderCount { get; set; }
}
