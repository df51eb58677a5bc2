/*
 * Describes one sku offered for add-on purchase: goods and sku ids, text, price, market price,
 * present price, images, stock, and an optional marketing activity id.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing
{
    public class ShopMarketingExtraBuyPageResponseDto
    {
        public Guid GoodsId { get; set; }
        public string GoodsName { get; set; }
        public Guid SkuId { get; set; }
        public string Specifications { get; set; }
        public string Title { get; set; }
        public decimal Price { get; set; }
        public decimal MarketPrice { get; set; }
        public string Images { get; set; }
        public decimal PresentPrice { get; set; }

        public int Stock { get; set; }

        /// <summary>
        /// 营销ID
        /// </summary>
        public Guid? MarketingId { get; set; }
    }
}
