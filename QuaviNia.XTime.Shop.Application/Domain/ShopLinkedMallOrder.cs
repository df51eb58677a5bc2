using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 天猫分销（LinkedMall）由代订单（主单）：为一个总订单的 SKU 与收货地址在 LinkedMall 下的分销订单，其状态由 LinkedMall 的回写更新
/// </summary>
public class ShopLinkedMallOrder : Entity<Guid>
{
    /// <summary>用户Id</summary>
    public Guid UserId { get; set; }
    /// <summary>总订单Id</summary>
    public Guid TotalOrderId { get; set; }
    /// <summary>总订单编号（LinkedMall 的外部交易号）</summary>
    public string TotalOrderNo { get; set; } = null!;
    /// <summary>主分销订单Id</summary>
    public string MainDistributionOrderId { get; set; } = null!;
    /// <summary>打款运单Id</summary>
    public string DistributionTradeId { get; set; } = null!;
    /// <summary>订单状态</summary>
    public LinkedMallOrderStatus OrderStatus { get; set; }
    /// <summary>物流状态</summary>
    public LogisticsStatus? LogisticsStatus { get; set; }
    /// <summary>订单金额</summary>
    public decimal Amount { get; set; }
    /// <summary>收件人</summary>
    public string? UserName { get; set; }
    /// <summary>收件人手机</summary>
    public string? Mobile { get; set; }
    /// <summary>省份</summary>
    public string? ProvinceName { get; set; }
    /// <summary>市</summary>
    public string? CityName { get; set; }
    /// <summary>县/区</summary>
    public string? CountyName { get; set; }
    /// <summary>详细地址</summary>
    public string? Address { get; set; }
    /// <summary>行政区划代码（LinkedMall 的）</summary>
    public string? DivisionCode { get; set; }
    /// <summary>确认出款时间</summary>
    public DateTime? DisburseTime { get; set; }
    /// <summary>分销失败原因</summary>
    public string? FailReason { get; set; }
    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
    /// <summary>子单</summary>
    public List<ShopLinkedMallSubOrder> SubOrders { get; set; } = [];
}

/// <summary>
/// 由代订单的子单：一个 SKU 及其状态、运单
/// </summary>
public class ShopLinkedMallSubOrder : Entity<Guid>
{
    /// <summary>主单Id</summary>
    public Guid LinkedMallOrderId { get; set; }
    /// <summary>子分销订单Id</summary>
    public string SubDistributionOrderId { get; set; } = null!;
    /// <summary>订单商品行Id</summary>
    public Guid OrderGoodsId { get; set; }
    /// <summary>SKU Id</summary>
    public Guid SkuId { get; set; }
    /// <summary>LM 商品Id</summary>
    public string LMItemId { get; set; } = null!;
    /// <summary>LM SKU Id</summary>
    public long LMSkuId { get; set; }
    /// <summary>商品标题</summary>
    public string ItemTitle { get; set; } = null!;
    /// <summary>SKU 名称</summary>
    public string? SkuName { get; set; }
    /// <summary>商品图片</summary>
    public string? ItemPic { get; set; }
    /// <summary>单价（成本价）</summary>
    public decimal Price { get; set; }
    /// <summary>数量</summary>
    public int Number { get; set; }
    /// <summary>订单状态</summary>
    public LinkedMallOrderStatus OrderStatus { get; set; }
    /// <summary>物流状态</summary>
    public LogisticsStatus? LogisticsStatus { get; set; }
    /// <summary>运单号</summary>
    public string? MailNo { get; set; }
    /// <summary>物流公司名称</summary>
    public string? LogisticsCompanyName { get; set; }
    /// <summary>物流公司编码</summary>
    public string? CompanyCode { get; set; }
    /// <summary>主单</summary>
    public ShopLinkedMallOrder Order { get; set; } = null!;
}

/// <summary>
/// 由代订单子单的退款（LinkedMall 的售后、维权单）
/// </summary>
public class ShopLinkedMallRefund : Entity<Guid>
{
    /// <summary>子单Id</summary>
    public Guid SubOrderId { get; set; }
    /// <summary>售后（维权）Id</summary>
    public long DisputeId { get; set; }
    /// <summary>商城售后单Id</summary>
    public Guid? AfterSaleOrderId { get; set; }
    /// <summary>售后类型</summary>
    public AfterSaleType AfterSaleType { get; set; }
    /// <summary>售后物流状态</summary>
    public AfterSaleGoodsStatus AfterSaleGoodsStatus { get; set; }
    /// <summary>售后状态</summary>
    public AfterSaleStatus Status { get; set; }
    /// <summary>退款原因Id</summary>
    public long ReasonTextId { get; set; }
    /// <summary>原因详细描述</summary>
    public string? Message { get; set; }
    /// <summary>凭证图片</summary>
    public List<string> Images { get; set; } = [];
    /// <summary>申请数量</summary>
    public int SkuCount { get; set; }
    /// <summary>售后单价</summary>
    public decimal CostPrice { get; set; }
    /// <summary>退款金额（LinkedMall 回写）</summary>
    public decimal? RefundFee { get; set; }
    /// <summary>拒绝原因</summary>
    public string? RefuseReason { get; set; }
    /// <summary>退货物流公司Id</summary>
    public Guid? LogisticsId { get; set; }
    /// <summary>退货运单号</summary>
    public string? LogisticsNo { get; set; }
    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
    /// <summary>子单</summary>
    public ShopLinkedMallSubOrder SubOrder { get; set; } = null!;
}
