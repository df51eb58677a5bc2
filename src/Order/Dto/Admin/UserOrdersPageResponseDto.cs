namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 根据用户订单查询返回Dto
/// </summary>
public class UserOrdersPageResponseDto
{
    /// <summary>
    /// 订单Id
    /// </summary>
    public Guid OrderId { get; set; }

    /// <summary>
    /// 订单编号（由日期2位+秒数5位+3位随机数。）
    /// </summary>
    public string OrderNo { get; set; }

    /// <summary>
    /// 下单时间
    /// </summary>
    public DateTime? CreateTime { get; set; }

    /// <summary>
    /// 下单人Id
    /// </summary>
    public Guid UserId { get; set; }

    /// <summary>
    /// 下单人
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// 收货人
    /// </summary>
    public string ReceiveName { get; set; }

    /// <summary>
    /// 收货电话
    /// </summary>
    public string ReceiveMobile { get; set; }

    /// <summary>
    /// 收货地址
    /// </summary>
    public string ReceiveAddress { get; set; }

    /// <summary>
    /// 配送类型;0快递，1自提
    /// </summary>
    public DeliveryType? DeliveryType { get; set; }

    /// <summary>
    /// 订单实际支付金额
    /// </summary>
    public decimal? TotalPayMoney { get; set; }

    /// <summary>
    /// 售后状态
    /// </summary>
    public AfterSaleStatus? AfterSaleStatus { get; set; }

    /// <summary>
    /// 状态。-1=已关闭，0=待付款，1=待发货，2=待收货，3=待提货，4=已完成
    /// </summary>
    public OrderStatus? Status { get; set; }

    /// <summary>
    /// 订单留言
    /// </summary>
    public string Message { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    public string Remark { get; set; }

    /// <summary>
    /// 订单商品信息
    /// </summary>
    public string ShopOrderGoodsStr { get; set; }

    /// <summary>
    /// Structured goods list alongside ShopOrderGoodsStr. It is declared nullable, so readers must
    /// handle null. Don't assume it is filled just because the string is. OrderNo totals 10
    /// characters: 2 date digits, 5 seconds digits, 3 random digits.
    /// </summary>
    public List<ShopOrderGoodsDto>? ShopOrderGoodsDtos { get; set; }
}
