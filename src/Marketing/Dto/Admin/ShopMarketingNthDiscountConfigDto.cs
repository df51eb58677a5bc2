using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 第N件优惠
    /// </summary>
    public class ShopMarketingNthDiscountConfigDto
    {
        /// <summary>
        /// 第N件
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
        /// 是否只对同款产品进行优惠
        /// </summary>
        public bool IsSameGoodDiscount { get; set; }
    }
}
