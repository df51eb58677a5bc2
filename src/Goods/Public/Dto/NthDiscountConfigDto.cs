using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Goods.Public.Dto
{
    /// <summary>
    /// One Nth-item rule. Discount is a float whose meaning depends on DiscountType, and NthPiece
    /// picks the position.
    /// </summary>
    public class NthDiscountConfigDto
    {
        /// <summary>
        /// 第几位
        /// </summary>
        public int NthPiece { get; set; }
        /// <summary>
        /// 优惠值
        /// </summary>
        public float Discount { get; set; }
        /// <summary>
        /// 优惠类型
        /// </summary>
        public ShopMarketingNthDiscountType DiscountType { get; set; }
        /// <summary>
        /// 是否同款优惠
        /// </summary>
        public bool IsSameGoodDiscount { get; set; }
    }
}
