using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing
{
    /// <summary>
    /// Goods entry of an activity, one SKU per entry. Discount is a float while ReduceMoney and
    /// PresentPrice are decimal, so combining them needs an explicit conversion.
    /// </summary>
    public class ShopMarketingGoodsDto
    {
        public ShopMarketingGoodType GoodType { get; set; }
        public ShopMarketingDiscountType DiscountType { get; set; }
        public Guid GoodsId { get; set; }

        /// <summary>
        /// sku明细
        /// </summary>
        public Guid SkuId { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public float Discount { get; set; }

        /// <summary>
        /// 现金减免
        /// </summary>
        public decimal ReduceMoney { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal PresentPrice { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public int Stock { get; set; }

        /// <summary>
        /// ***使用时必须先判断type，然后强制转换为相应类型***
        /// 折扣类型
        /// 
        /// 营销类型：第n件优惠  专用 ：2:第2件半价   3:第n件固定金额     4：第n件折扣
        /// 营销类型：加价换购专用 ：档次从低到高
        /// </summary>
        public int DiscountLevel { get; set; }
    }
}
