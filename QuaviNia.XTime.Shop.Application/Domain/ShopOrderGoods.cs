using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 订单商品行：下单时 SKU 的副本、单价与数量，及优惠、积分、改价在本行的分摊与本行实付
/// </summary>
public class ShopOrderGoods : Entity<Guid>
{
    /// <summary>子订单Id</summary>
    public Guid OrderId { get; set; }

    /// <summary>商品Id</summary>
    public Guid GoodsId { get; set; }

    /// <summary>SKU Id</summary>
    public Guid SkuId { get; set; }

    /// <summary>SKU编码</summary>
    public string SkuCode { get; set; } = null!;

    /// <summary>商品名称</summary>
    public string GoodsName { get; set; } = null!;

    /// <summary>SKU名称</summary>
    public string? SkuName { get; set; }

    /// <summary>SKU缩略图</summary>
    public string? SkuThumb { get; set; }

    /// <summary>规格</summary>
    public string? Specifications { get; set; }

    /// <summary>显示标题</summary>
    public string? Title { get; set; }

    /// <summary>商品类型</summary>
    public GoodsType Type { get; set; }

    /// <summary>是否赠品</summary>
    public bool IsGift { get; set; }

    /// <summary>库存扣减方式（下单时商品的设置）</summary>
    public ReduceStockType ReduceStockType { get; set; }

    /// <summary>库存已扣减（尚未退回）</summary>
    public bool IsStockReduced { get; set; }

    /// <summary>单价</summary>
    public decimal Price { get; set; }

    /// <summary>数量</summary>
    public int Count { get; set; }

    /// <summary>优惠分摊金额</summary>
    public decimal PromotionMoney { get; set; }

    /// <summary>积分抵扣分摊金额</summary>
    public decimal PointsDeductionMoney { get; set; }

    /// <summary>分摊的积分数量</summary>
    public int UsedPoints { get; set; }

    /// <summary>改价分摊金额</summary>
    public decimal AdjustMoney { get; set; }

    /// <summary>实付金额（单价×数量−优惠−积分抵扣+改价）</summary>
    public decimal RealPayMoney { get; set; }

    /// <summary>营销活动Id</summary>
    public Guid? MarketingId { get; set; }

    /// <summary>营销活动类型</summary>
    public ShopMarketingType? MarketingType { get; set; }

    /// <summary>团长拼团（接龙）Id</summary>
    public Guid? GroupSolitaireId { get; set; }

    /// <summary>售后状态</summary>
    public AfterSaleStatus AfterSaleStatus { get; set; }

    /// <summary>售后单Id</summary>
    public Guid? AfterSalesOrderId { get; set; }

    /// <summary>是否已评价</summary>
    public IsReview IsReview { get; set; }

    /// <summary>评价Id</summary>
    public Guid? ReviewId { get; set; }

    /// <summary>一级分销员Id</summary>
    public Guid? FirstDistributionUserId { get; set; }

    /// <summary>二级分销员Id</summary>
    public Guid? SecondDistributionUserId { get; set; }

    /// <summary>子订单</summary>
    public ShopOrder Order { get; set; } = null!;
}
