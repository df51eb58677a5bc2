namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 根据订单查询返回Dto
/// </summary>
public class OrdersPageResponseDto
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
    /// 邀请人
    /// </summary>
    public string Inviter { get; set; }

    /// <summary>
    /// 订单商品信息
    /// </summary>
    public string ShopOrderGoodsStr { get; set; }

    /// <summary>
    /// Nullable and never initialised, so readers must expect null as well as an empty list.
    /// ShopOrderGoodsStr is a separate text field and is not derived from this list in this class.
    /// Each line item has its own OrderStatus and AfterSaleStatus, stored apart from the
    /// order-level Status and AfterSaleStatus above. Those item values are non-nullable, so an item
    /// always reports a value, while the order-level ones may be null. Code that updates one level
    /// does not update the other here.
    /// </summary>
    public List<ShopOrderGoodsDto>? ShopOrderGoodsDtos { get; set; }

    /// <summary>
    /// 收货人姓名
    /// </summary>
    public string AddressUserName { get; set; }

    /// <summary>
    /// 收货地址
    /// </summary>
    public string Address { get; set; }

    /// <summary>
    /// 收货人联系电话
    /// </summary>
    public string Mobile { get; set; }

    /// <summary>
    /// 收货区域省ID
    /// </summary>
    public int ProvinceId { get; set; }

    /// <summary>
    /// 收货区域省名称
    /// </summary>
    public string ProvinceName { get; set; }

    /// <summary>
    /// 收货区域市ID
    /// </summary>
    public int CityId { get; set; }

    /// <summary>
    /// 收货区域市名称
    /// </summary>
    public string CityName { get; set; }

    /// <summary>
    /// 收货区域区/县ID
    /// </summary>
    public int CountyId { get; set; }

    /// <summary>
    /// 收货区域区/县名称
    /// </summary>
    public string CountyName { get; set; }

    /// <summary>
    /// 供应商名称
    /// </summary>
    public string SupplierName { get; set; }

    /// <summary>
    /// 订单物流状态
    /// </summary>
    public bool? HasLogistics { get; set; }
    
    /// <summary>
    /// 订单使用积分
    /// </summary>
    public int UsedPoints { get; set; }

    /// <summary>
    /// 订单类型：0普通订单，1秒杀订单，2拼团订单
    /// </summary>
    public OrderType Type { get; set; }
}
