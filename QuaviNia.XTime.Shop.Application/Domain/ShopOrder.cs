using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 子订单：总订单中同一供应商的商品，单独发货（运单）、单独计邮费；金额为其商品行之和加邮费
/// </summary>
public class ShopOrder : Entity<Guid>
{
    /// <summary>总订单Id</summary>
    public Guid TotalOrderId { get; set; }

    /// <summary>子订单号（总订单号加两位序号）</summary>
    public string OrderNo { get; set; } = null!;

    /// <summary>供应商Id</summary>
    public Guid SupplierId { get; set; }

    /// <summary>订单状态</summary>
    public OrderStatus Status { get; set; }

    /// <summary>支付状态</summary>
    public PaymentStatus PaymentStatus { get; set; }

    /// <summary>售后状态</summary>
    public AfterSaleStatus AfterSaleStatus { get; set; }

    /// <summary>商品总金额</summary>
    public decimal TotalAmount { get; set; }

    /// <summary>邮费</summary>
    public decimal DeliveryMoney { get; set; }

    /// <summary>优惠金额</summary>
    public decimal PromotionMoney { get; set; }

    /// <summary>积分抵扣金额</summary>
    public decimal PointsDeductionMoney { get; set; }

    /// <summary>使用积分数量</summary>
    public int UsedPoints { get; set; }

    /// <summary>改价调整金额</summary>
    public decimal AdjustMoney { get; set; }

    /// <summary>实付金额（商品行实付之和加邮费）</summary>
    public decimal TotalPayMoney { get; set; }

    /// <summary>商家备注</summary>
    public string? Remark { get; set; }

    /// <summary>下单时间</summary>
    public DateTime CreationTime { get; set; }

    /// <summary>发货时间</summary>
    public DateTime? DeliveryTime { get; set; }

    /// <summary>签收时间</summary>
    public DateTime? SignTime { get; set; }

    /// <summary>完成时间</summary>
    public DateTime? FinishTime { get; set; }

    /// <summary>关闭时间</summary>
    public DateTime? CloseTime { get; set; }

    /// <summary>总订单</summary>
    public ShopTotalOrder TotalOrder { get; set; } = null!;

    /// <summary>商品行</summary>
    public List<ShopOrderGoods> Goods { get; set; } = [];

    /// <summary>运单</summary>
    public List<ShopOrderLogistics> Logistics { get; set; } = [];
}
