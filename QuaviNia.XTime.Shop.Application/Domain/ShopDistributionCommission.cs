using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 商品分销佣金：已支付订单的一个商品行给买家某一层上级分销员的佣金（每行每个分销员一条）
/// </summary>
public class ShopDistributionCommission : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>分销员用户Id</summary>
    public Guid UserId { get; set; }

    /// <summary>买家处于分销员之下的层级（1 为直属下级）</summary>
    public int Layer { get; set; }

    /// <summary>买家用户Id</summary>
    public Guid BuyerId { get; set; }

    /// <summary>总订单Id</summary>
    public Guid TotalOrderId { get; set; }

    /// <summary>子订单Id</summary>
    public Guid OrderId { get; set; }

    /// <summary>子订单号</summary>
    public string OrderNo { get; set; } = null!;

    /// <summary>订单商品行Id</summary>
    public Guid OrderGoodsId { get; set; }

    /// <summary>商品名称</summary>
    public string GoodsName { get; set; } = null!;

    /// <summary>SKU名称</summary>
    public string? SkuName { get; set; }

    /// <summary>SKU标题</summary>
    public string? SkuTitle { get; set; }

    /// <summary>SKU缩略图</summary>
    public string? SkuThumb { get; set; }

    /// <summary>数量</summary>
    public int GoodsCount { get; set; }

    /// <summary>支付金额（商品行实付）</summary>
    public decimal PayAmount { get; set; }

    /// <summary>退款金额</summary>
    public decimal RefundAmount { get; set; }

    /// <summary>佣金百分比</summary>
    public decimal Percent { get; set; }

    /// <summary>佣金</summary>
    public decimal Commission { get; set; }

    /// <summary>状态：待结算、已结算、已回退</summary>
    public ShopCommissionStatus Status { get; set; }

    /// <summary>下单时间</summary>
    public DateTime OrderTime { get; set; }

    /// <summary>记录时间</summary>
    public DateTime CreationTime { get; set; }
}
