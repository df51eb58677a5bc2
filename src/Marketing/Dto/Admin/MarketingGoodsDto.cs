using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 营销活动中的商品信息 
    /// </summary>
    [Serializable]
    public class MarketingGoodsDto
    {
        /// <summary>
        /// 营销商品主键
        /// </summary>
        public Guid? Id { get; set; }

        /// <summary>
        /// 营销Id
        /// </summary>
        public Guid? MarketingId { get; set; }

        /// <summary>
        /// 商品类型
        /// </summary>
        public ShopMarketingGoodType? GoodType { get; set; }

        /// <summary>
        /// 优惠类型
        /// </summary>
        public ShopMarketingDiscountType? DiscountType { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public Guid? GoodsId { get; set; }

        /// <summary>
        /// 商品SKU
        /// </summary>
        public Guid? SkuId { get; set; }

        /// <summary>
        /// 折扣比例
        /// </summary>
        public float Discount { get; set; }

        /// <summary>
        /// 优惠减去的金额
        /// </summary>
        public decimal ReduceMoney { get; set; }

        /// <summary>
        /// 优惠后价格
        /// </summary>
        public decimal PresentPrice { get; set; }

        /// <summary>
        /// 库存，用于限时购，秒杀活动
        /// </summary>
        public int Stock { get; set; }

        /// <summary>
        /// 达标之后的商品跳转链接（必须带http:// 或 https://）
        /// </summary>
        public string HtmlUrl { get; set; }

        /// <summary>
        /// 折扣级别
        /// </summary>
        public int DiscountLevel { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }
    }
}
