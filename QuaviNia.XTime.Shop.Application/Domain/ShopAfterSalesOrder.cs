using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 售后单：已支付订单的一个商品行（部分或全部数量）的仅退款、退货退款或换货，及其处理记录
/// </summary>
public class ShopAfterSalesOrder : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>渠道编码</summary>
    public string ChannelCode { get; set; } = null!;

    /// <summary>用户Id（下单用户）</summary>
    public Guid UserId { get; set; }

    /// <summary>售后编号（也是向宝付申请退款的退款单号）</summary>
    public string No { get; set; } = null!;

    /// <summary>总订单Id</summary>
    public Guid TotalOrderId { get; set; }

    /// <summary>子订单Id</summary>
    public Guid OrderId { get; set; }

    /// <summary>订单商品行Id</summary>
    public Guid OrderGoodsId { get; set; }

    /// <summary>售后类型</summary>
    public AfterSaleType AfterSaleType { get; set; }

    /// <summary>售后状态</summary>
    public AfterSaleStatus AfterSaleStatus { get; set; }

    /// <summary>退款状态</summary>
    public RefundStatus RefundStatus { get; set; }

    /// <summary>货物状态</summary>
    public AfterSaleGoodsStatus AfterSaleGoodsStatus { get; set; }

    /// <summary>售后原因Id</summary>
    public long ReasonTextId { get; set; }

    /// <summary>售后原因（说明）</summary>
    public string AfterSaleReason { get; set; } = null!;

    /// <summary>留言（凭证说明）</summary>
    public string? Message { get; set; }

    /// <summary>凭证图片</summary>
    public List<string> Images { get; set; } = [];

    /// <summary>售后数量</summary>
    public int AfterSalesCount { get; set; }

    /// <summary>退款金额</summary>
    public decimal RefundMoney { get; set; }

    /// <summary>用户地址Id（换货收货地址；空为订单的收货地址）</summary>
    public Guid? UserAddressesId { get; set; }

    /// <summary>宝付退款交易号</summary>
    public string? RefundTradeNo { get; set; }

    /// <summary>申请时间</summary>
    public DateTime CreationTime { get; set; }

    /// <summary>完成时间</summary>
    public DateTime? FinishTime { get; set; }

    /// <summary>关闭时间（取消或驳回）</summary>
    public DateTime? CloseTime { get; set; }

    /// <summary>订单商品行</summary>
    public ShopOrderGoods OrderGoods { get; set; } = null!;

    /// <summary>处理记录</summary>
    public List<ShopAfterSalesOrderRecord> Records { get; set; } = [];
}

/// <summary>
/// 售后处理记录：每次申请、审核、退货、退款各记一条；退货或换货发出的运单记在此处
/// </summary>
public class ShopAfterSalesOrderRecord : Entity<Guid>
{
    /// <summary>售后单Id</summary>
    public Guid AfterSalesOrderId { get; set; }

    /// <summary>记录时的售后状态</summary>
    public AfterSaleStatus AfterSaleStatus { get; set; }

    /// <summary>用户文案</summary>
    public string? UserMessage { get; set; }

    /// <summary>商家文案</summary>
    public string? BusinessMessage { get; set; }

    /// <summary>系统文案</summary>
    public string? SystemMessage { get; set; }

    /// <summary>物流公司Id</summary>
    public Guid? LogisticsId { get; set; }

    /// <summary>运单号</summary>
    public string? LogisticsNo { get; set; }

    /// <summary>操作人类型</summary>
    public OperatorType OperatorType { get; set; }

    /// <summary>记录时间</summary>
    public DateTime CreationTime { get; set; }
}
