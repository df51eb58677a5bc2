using QuaviNia.XTime.Shop.Marketing.Dto.Admin;

namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 订单商品返回Dto
/// </summary>
public class ShopOrderGoodsDto
{
    /// <summary>
    /// 订单商品Id
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 商品订单Id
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
    /// SKU缩略图
    /// </summary>
    public string SKUThumb { get; set; }

    /// <summary>
    /// SKU Id
    /// </summary>
    public Guid SKUId { get; set; }

    /// <summary>
    /// SKU名称
    /// </summary>
    public string SKUName { get; set; }

    /// <summary>
    /// SKU单价
    /// </summary>
    public decimal Price { get; set; }

    /// <summary>
    /// SKU购买数量
    /// </summary>
    public int Count { get; set; }

    /// <summary>
    /// 促销优惠金额
    /// </summary>
    public decimal PromotionMoney { get; set; }

    /// <summary>
    /// 调整金额
    /// </summary>
    public decimal AdjustMoney { get; set; }

    /// <summary>
    /// 积分抵扣金额
    /// </summary>
    public decimal PointsDeductionMoney { get; set; }

    /// <summary>
    /// 商品实付金额/已支付金额
    /// </summary>
    public decimal RealPayMoney { get; set; }

    /// <summary>
    /// 会员卡优惠折扣前单价
    ///  </summary>
    public decimal ActualPrice { get; set; }

    /// <summary>
    /// 规格
    /// </summary>
    public string Specifications { get; set; }

    /// <summary>
    /// 会员卡优惠金额
    /// </summary>
    public decimal EquityCardPrice { get; set; }

    /// <summary>
    /// 会员卡标识
    /// </summary>
    public string EquityCard { get; set; }

    /// <summary>
    /// 订单状态
    /// </summary>
    public OrderStatus OrderStatus { get; set; }

    /// <summary>
    /// 售后状态
    /// </summary>
    public AfterSaleStatus AfterSaleStatus { get; set; }

    /// <summary>
    /// 营销ID
    /// </summary>
    public Guid? MarketingId { get; set; }

    /// <summary>
    /// 营销信息
    /// </summary>
    public MarketingInfoDto MarketingInfo { get; set; }

    /// <summary>
    /// 一级分销人
    /// </summary>
    public Guid? FirstDistributionUserId { get; set; }

    /// <summary>
    /// 二级分销人
    /// </summary>
    public Guid? SecondDistributionUserId { get; set; }

    /// <summary>
    /// 售后信息
    /// </summary>
    public AfterSalesOrderInfo AfterSalesOrderInfo { get; set; }
}

/// <summary>
/// Marketing snapshot attached to an order line. MarketingConfig is typed as object, so its shape
/// depends on whatever instance is assigned, and a reader gets no typed structure from this class.
/// Config holds configuration as text alongside it. LevelIds are strings, not Guids, so comparing
/// them with Guid level ids needs a conversion. StartTime and EndTime are not nullable and default
/// to DateTime.MinValue when unset. The two full-discount fields are nullable, so null means no
/// value was given. The list properties start as null.
/// </summary>
public class MarketingInfoDto
{
    /// <summary>
    /// 营销id
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 营销类型
    /// </summary>
    public ShopMarketingType Type { get; set; }

    /// <summary>
    /// 允许优惠券
    /// </summary>
    public bool UseCoupon { get; set; }

    /// <summary>
    /// 允许满减
    /// </summary>
    public bool UseReduction { get; set; }

    /// <summary>
    /// 允许积分抵现
    /// </summary>
    public bool UseRedeemPoints { get; set; }

    /// <summary>
    /// 会员等级Ids
    /// </summary>
    public List<string> LevelIds { get; set; }

    /// <summary>
    /// 营销活动开始时间
    /// </summary>
    public DateTime StartTime { get; set; }

    /// <summary>
    /// 营销活动结束时间
    /// </summary>
    public DateTime EndTime { get; set; }

    /// <summary>
    /// 商品参与方式
    /// </summary>
    public ShopMarketingGoodsJoinType GoodsJoinType { get; set; }

    /// <summary>
    /// 营销配置
    /// </summary>
    public object MarketingConfig { get; set; }

    /// <summary>
    /// 营销配置
    /// </summary>
    public string Config { get; set; }

    /// <summary>
    /// 营销优惠配置
    /// </summary>
    public List<ShopMarketingDiscountConfigDto> MarketingDiscountConfig { get; set; }

    /// <summary>
    /// 费用计算单位类型
    /// </summary>
    public ShopMarketingDiscountConfigUnitType? FullDiscountUnitType { get; set; }

    /// <summary>
    /// 满减优惠类型
    /// </summary>
    public FullDiscountType? FullDiscountType { get; set; }
}

/// <summary>
/// 拼团活动额外配置
/// </summary>
public class GroupByConfigDto
{
    /// <summary>
    /// 组队限时
    /// </summary>
    public int GroupTimeLimit { get; set; }

    /// <summary>
    /// 组队人数
    /// </summary>
    public int GroupNumber { get; set; }

    /// <summary>
    /// 组团购买时，可让商家自动成团
    /// </summary>
    public bool IsAssembleGroup { get; set; }
}

/// <summary>
/// 阶梯优惠活动额外配置
/// </summary>
public class NthDiscountConfigDto
{
    /// <summary>
    /// 第几件
    /// </summary>
    public int NthPiece { get; set; }

    /// <summary>
    /// 优惠折扣
    /// </summary>
    public float Discount { get; set; }

    /// <summary>
    /// 优惠折扣类型
    /// </summary>
    public ShopMarketingNthDiscountType DiscountType { get; set; }

    /// <summary>
    /// 是否为同商品加价购
    /// </summary>
    public bool IsSameGoodDiscount { get; set; }
}

/// <summary>
/// 限时抢购额外配置
/// </summary>
public class TimeLimitConfigDto
{
    /// <summary>
    /// 下单后未支付关闭时间（分钟）（0=永不关闭）
    /// </summary>
    public int OrderExpire { get; set; }

    /// <summary>
    /// 购买的商品是否为会员享有
    /// </summary>
    public bool IsDistribution { get; set; }

    /// <summary>
    /// 是否可继续购买
    /// </summary>
    public bool IsPurChase { get; set; }

    /// <summary>
    /// 限购份数
    /// </summary>
    public int LimitCount { get; set; }

    /// <summary>
    /// 超出购买模式
    /// </summary>
    public TimeLimitExceedBuyType ExceedBuyType { get; set; }
}

/// <summary>
/// After-sales summary for one order line. AfterSaleType has an internal setter, so only code in
/// this assembly can assign it. A deserializer limited to public setters leaves it at its default
/// while still filling the other fields. AfterSalesCount is an item count and RefundMoney a decimal
/// amount. Nothing here ties AfterSalesCount to the line's purchased Count.
/// </summary>
public class AfterSalesOrderInfo
{
    /// <summary>
    /// 售后单Id
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 售后订单编号
    /// </summary>
    public string No { get; set; }

    /// <summary>
    /// 售后状态
    /// </summary>
    public AfterSaleStatus AfterSaleStatus { get; set; }

    /// <summary>
    /// 售后类型
    /// </summary>
    public AfterSaleType AfterSaleType { get; internal set; }

    /// <summary>
    /// 售后数量
    /// </summary>
    public int AfterSalesCount { get; set; }

    /// <summary>
    /// 退款金额
    /// </summary>
    public decimal RefundMoney { get; set; }
}
