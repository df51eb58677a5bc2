namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

/// <summary>
/// 新的订单商品信息（营销计算后）
/// </summary>
public class NewShopOrderGoodsDto
{
    /// <summary>
    /// 商品Id
    /// </summary>
    public Guid GoodsId { get; set; }

    /// <summary>
    /// 供应商Id
    /// </summary>
    public Guid SupplierId { get; set; }

    /// <summary>
    /// 商品SkuId
    /// </summary>
    public Guid SKUId { get; set; }

    /// <summary>
    /// 当前商品单价
    /// </summary>
    public decimal Price { get; set; }

    /// <summary>
    /// 实付金额
    /// </summary>
    public decimal ActualPrice { get; set; }

    /// <summary>
    /// 营销Id
    /// </summary>
    public Guid MarketingId { get; set; } = Guid.Empty;

    /// <summary>
    /// 使用优惠券
    /// </summary>
    public bool UseCoupon { get; set; } = true;

    /// <summary>
    /// 购买的数量
    /// </summary>
    public int Count { get; set; }

    /// <summary>
    /// 等值卡面值
    /// </summary>
    public decimal EquityCardPrice { get; set; } = 0.00M;

    /// <summary>
    /// 等值卡
    /// </summary>
    public string EquityCard { get; set; } = string.Empty;

    /// <summary>
    /// 限时优惠优惠金额
    /// </summary>
    public decimal TimeLimitAmount { get; set; } = 0.00M;

    /// <summary>
    /// 拼团优惠金额
    /// </summary>
    public decimal GroupBuyDiscountAmount { get; set; } = 0.00M;

    /// <summary>
    /// 组合套餐优惠金额（捆绑优惠金额）
    /// </summary>
    public decimal PackageDiscountAmount { get; set; } = 0.00M;

    /// <summary>
    /// 加价购
    /// </summary>
    public decimal ExtraBuyAmount { get; set; } = 0.00M;

    /// <summary>
    /// 第N件优惠
    /// </summary>
    public decimal NthDiscountAmount { get; set; } = 0.00M;

    /// <summary>
    /// 满减优惠
    /// </summary>
    public decimal FullMuchDiscountAmount { get; set; } = 0.00M;

    /// <summary>
    /// 秒杀的金额
    /// </summary>
    public decimal SecKillAmount { get; set; } = 0.00M;
}
