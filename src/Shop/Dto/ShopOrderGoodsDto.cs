using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto;

/// <summary>
/// One sub-order line, tied to its parent through OrderId. EquityCardPrice uses -1 as a sentinel,
/// so check for it before treating the value as a price. AfterSaleStatus cannot be null, but
/// OrderAfterSaleStatus and AfterSalesOrderId can.
/// </summary>
public class ShopOrderGoodsDto
{
    public Guid Id { get; set; }

    /// <summary>
    /// 当前子订单所属父订单Id
    /// </summary>
    public Guid OrderId { get; set; }

    /// <summary>
    /// 商品Id
    /// </summary>
    public Guid GoodsId { get; set; }

    /// <summary>
    /// 商品名称
    /// </summary>
    public string GoodsName { get; set; }

    /// <summary>
    /// 商品规格缩略图
    /// </summary>
    public string SKUThumb { get; set; }

    /// <summary>
    /// 商品规格ID
    /// </summary>
    public Guid SKUId { get; set; }

    /// <summary>
    /// 商品规格名称
    /// </summary>
    public string SKUName { get; set; }

    /// <summary>
    /// 当前商品单价
    /// </summary>
    public decimal Price { get; set; }

    /// <summary>
    /// 购买数量
    /// </summary>
    public int Count { get; set; }

    /// <summary>
    /// 优惠金额
    /// </summary>
    public decimal PromotionMoney { get; set; }

    /// <summary>
    /// 积分抵扣金额
    /// </summary>
    public decimal PointsDeductionMoney { get; set; }

    /// <summary>
    /// 实付金额
    /// </summary>
    public decimal ActualPrice { get; set; }

    /// <summary>
    /// 权益卡折扣后价格,-1表示不适用权益卡购买价
    /// </summary>
    public decimal EquityCardPrice { get; set; }

    /// <summary>
    /// 适用的权益卡
    /// </summary>
    public string EquityCard { get; set; }

    /// <summary>
    /// 规格属性
    /// </summary>
    public string Specifications { get; set; }

    /// <summary>
    /// 子订单状态
    /// </summary>
    public OrderStatus OrderStatus { get; set; }

    /// <summary>
    /// 子订单售后状态
    /// </summary>
    public AfterSaleStatus AfterSaleStatus { get; set; }

    /// <summary>
    /// 使用积分
    /// </summary>
    public int UsedPoints { get; set; }
    
    /// <summary>
    /// Goods type of the item, kept separate from OrderGoodsType below.
    /// </summary>
    public GoodsType Type { get; set; }
    
    /// <summary>
    /// 是否赠品
    /// </summary>
    public bool IsGift { get; set; }
    
    /// <summary>
    /// 订单商品类型
    /// </summary>
    public OrderGoodsType OrderGoodsType { get; set; }
    
    /// <summary>
    /// 显示商品标题
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// 商品使用的营销活动信息
    /// </summary>
    public MarketingInfoDto MarketingInfo { get; set; }

    /// <summary>
    /// The explicit Guid.Empty equals the default, so an unset id and an explicit Empty look the
    /// same.
    /// </summary>
    public Guid MarketingId { get; set; } = Guid.Empty;
    
    /// <summary>
    /// 子订单售后状态
    /// </summary>
    public OrderAfterSaleStatus? OrderAfterSaleStatus { get; set; }
    
    /// <summary>
    /// 售后订单Id
    /// </summary>
    public Guid? AfterSalesOrderId { get; set; }
    /// <summary>
    /// 第一级分销员Id
    /// </summary>
    public Guid? FirstDistributionUserId { get; set; }
    /// <summary>
    /// 第二级分销员Id
    /// </summary>
    public Guid? SecondDistributionUserId { get; set; }

    /// <summary>
    /// 订单评论信息
    /// </summary>
    public IsReview? IsReview { get; set; }

    /// <summary>
    /// Nullable like IsReview, so read the two together.
    /// </summary>
    public Guid? ReviewId { get; set; }

}
