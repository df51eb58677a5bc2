/*
 * Describes an add-on purchase activity: display fields, order expiry, time window, coupon,
 * reduction and points flags, goods scope and its discount tiers.
 */
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing
{
    public class ShopMarketingExtraBuyInfoDto
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public string ImgUrl { get; set; }
        public string Tag { get; set; }
        public int OrderExpire { get; set; }
        public ShopMarketingType Type { get; set; }
        public string Introduce { get; set; }
        /// <summary>
        /// LevelIds is a single string here, whereas ShopMarketingInfoDto holds level ids as a
        /// string array.
        /// </summary>
        public string LevelIds { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public bool UseCoupon { get; set; }
        public bool UseReduction { get; set; }
        public bool UseRedeemPoints { get; set; }
        public ShopMarketingGoodsJoinType GoodsJoinType { get; set; }

        public List<ShopMarketingDiscountConfigDto> Config { get; set; }
    }
}
