using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 总订单：一次下单、一次支付；金额为其子订单之和，收货地址为下单时地址簿的副本，支付记录（交易号、支付方式、支付时间）记在此处
/// </summary>
public class ShopTotalOrder : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>渠道编码</summary>
    public string ChannelCode { get; set; } = null!;

    /// <summary>下单用户Id</summary>
    public Guid UserId { get; set; }

    /// <summary>总订单号</summary>
    public string TotalOrderNo { get; set; } = null!;

    /// <summary>订单类型</summary>
    public OrderType Type { get; set; }

    /// <summary>订单分类</summary>
    public OrderCategory Category { get; set; }

    /// <summary>订单来源</summary>
    public OrderSource Source { get; set; }

    /// <summary>订单状态（由子订单状态汇总：全部关闭为已关闭，否则为未关闭子订单中最靠前的状态）</summary>
    public OrderStatus Status { get; set; }

    /// <summary>支付状态</summary>
    public PaymentStatus PaymentStatus { get; set; }

    /// <summary>配送方式</summary>
    public DeliveryType DeliveryType { get; set; }

    /// <summary>商品总金额</summary>
    public decimal TotalAmount { get; set; }

    /// <summary>邮费</summary>
    public decimal DeliveryMoney { get; set; }

    /// <summary>优惠金额（优惠券、营销）</summary>
    public decimal PromotionMoney { get; set; }

    /// <summary>积分抵扣金额</summary>
    public decimal PointsDeductionMoney { get; set; }

    /// <summary>使用积分数量</summary>
    public int UsedPoints { get; set; }

    /// <summary>改价调整金额</summary>
    public decimal AdjustMoney { get; set; }

    /// <summary>合计支付金额</summary>
    public decimal TotalPayMoney { get; set; }

    /// <summary>使用的用户优惠券Id</summary>
    public Guid? CouponsId { get; set; }

    /// <summary>地址簿中的收货地址Id</summary>
    public Guid UserAddressesId { get; set; }

    /// <summary>收货人姓名</summary>
    public string ReceiveName { get; set; } = null!;

    /// <summary>收货人联系电话</summary>
    public string ReceiveMobile { get; set; } = null!;

    /// <summary>收货地址</summary>
    public string ReceiveAddress { get; set; } = null!;

    /// <summary>省ID</summary>
    public int ProvinceId { get; set; }

    /// <summary>省名称</summary>
    public string? ProvinceName { get; set; }

    /// <summary>市ID</summary>
    public int CityId { get; set; }

    /// <summary>市名称</summary>
    public string? CityName { get; set; }

    /// <summary>区/县ID</summary>
    public int CountyId { get; set; }

    /// <summary>区/县名称</summary>
    public string? CountyName { get; set; }

    /// <summary>买家留言</summary>
    public string? Message { get; set; }

    /// <summary>附加信息（JSON）</summary>
    public string? AdditionalInformation { get; set; }

    /// <summary>支付交易号</summary>
    public string? TradeNo { get; set; }

    /// <summary>支付方式</summary>
    public PayMethod? PayMethod { get; set; }

    /// <summary>支付时间</summary>
    public DateTime? PayDate { get; set; }

    /// <summary>关闭时间</summary>
    public DateTime? CloseTime { get; set; }

    /// <summary>用户已删除（逻辑删除，用户的列表中不再显示）</summary>
    public bool IsDeleted { get; set; }

    /// <summary>下单时间</summary>
    public DateTime CreationTime { get; set; }

    /// <summary>子订单</summary>
    public List<ShopOrder> Orders { get; set; } = [];
}
