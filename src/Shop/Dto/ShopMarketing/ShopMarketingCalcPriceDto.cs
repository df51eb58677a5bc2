namespace QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing;

/// <summary>
/// sku价格计算
/// </summary>
public class ShopMarketingCalcPriceDto
{
    /// <summary>
    /// 计算商品价格
    /// </summary>
    public decimal SubPrice { get; set; }

    /// <summary>
    /// 满减金额
    /// </summary>
    public decimal FullMuchDiscountAmount { get; set; }

    /// <summary>
    /// 第二件折扣
    /// </summary>
    public decimal NthDiscountAmount { get; set; }

    /// <summary>
    /// 打包一口价
    /// </summary>
    public decimal PackageDiscountAmount { get; set; }

    /// <summary>
    /// 拼团价
    /// </summary>
    public decimal GroupBuyDiscountAmount { get; set; }
}
