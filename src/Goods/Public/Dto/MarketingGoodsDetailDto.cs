using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Goods.Public.Dto
{
    /// <summary>
    /// Ties one SKU of one goods to a marketing activity. Discount is a float while PresentPrice is
    /// decimal, so work out money with PresentPrice. A float cannot hold 0.1 exactly.
    /// </summary>
    public class MarketingGoodsDetailDto
    {
        /// <summary>
        /// Row key, separate from MarketingId, GoodsId and SkuId.
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// 营销id
        /// </summary>
        public Guid MarketingId { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public ShopMarketingType Type { get; set; }
        /// <summary>
        /// 优惠类型
        /// </summary>
        public ShopMarketingDiscountType? DiscountType { get; set; }
        /// <summary>
        /// 商品Id
        /// </summary>
        public Guid GoodsId { get; set; }
        /// <summary>
        /// 商品SKUId
        /// </summary>
        public Guid SkuId { get; set; }
        /// <summary>
        /// 优惠
        /// </summary>
        public float Discount { get; set; }
        /// <summary>
        /// 优惠价格
        /// </summary>
        public decimal PresentPrice { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public int Stock { get; set; }
        /// <summary>
        /// 是否默认规格
        /// </summary>
        public bool IsDefault { get; set; }
        /// <summary>
        /// 折扣等级
        /// </summary>
        public int DiscountLevel { get; set; }
    }
}
