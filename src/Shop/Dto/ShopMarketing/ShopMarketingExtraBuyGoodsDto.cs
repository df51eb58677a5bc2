/*
 * Carries an add-on purchase activity's id, its configuration as a raw string, and a list of
 * purchased sku lines.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing
{
    /// <summary>
    /// 加价购商品信息
    /// </summary>
    public class ShopMarketingExtraBuyGoodsDto
    {
        public Guid Id { get; set; }

        /// <summary>
        /// 营销配置信息
        /// </summary>
        public string Config { get; set; }

        /// <summary>
        /// 营销炒鸡单
        /// </summary>
        public List<OldShopMarketingExtraBuyGoods> OldShopMarketingExtraBuyGoods { get; set; } = new List<OldShopMarketingExtraBuyGoods>();
    }

    /// <summary>
    /// Holds one purchased sku line with its list price, actual price, count and equity card data;
    /// the owning list starts empty, so adding to it needs no null check.
    /// </summary>
    public class OldShopMarketingExtraBuyGoods
    {
        public Guid GoodsId { get; set; }
        public Guid SkuId { get; set; }
        public decimal Price { get; set; }
        public decimal ActualPrice { get; set; }

        /// <summary>
        /// 购买的数量
        /// </summary>
        public int SkuCount { get; set; }
        public decimal EquityCardPrice { get; set; }
        public string EquityCard { get; set; }
    }
}
