using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing
{
    /// <summary>
    /// 第N件优惠
    /// </summary>
    public class ShopMarketingNthDiscountConfigDto
    {
        /// <summary>
        /// 第几件商品
        /// </summary>
        public int NthPiece { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public float Discount { get; set; }

        /// <summary>
        /// 优惠类型
        /// </summary>
        public ShopMarketingNthDiscountType DiscountType { get; set; }

        /// <summary>
        /// 是否相同商品优惠
        /// </summary>
        public bool IsSameGoodDiscount { get; set; }
    }
}
