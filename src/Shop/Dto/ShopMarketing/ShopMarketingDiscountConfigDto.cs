using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing
{
    /// <summary>
    /// 满减折扣
    /// </summary>
    public class ShopMarketingDiscountConfigDto
    {
        /// <summary>
        /// 达到折扣的订单金额
        /// </summary>
        public decimal ReachedDiscountOrderAmount { get; set; }


        /// <summary>
        /// 是否不封顶
        /// </summary>
        public bool NoCap { get; set; } = false;

        /// <summary>
        /// 单位类型
        /// </summary>
        public ShopMarketingDiscountConfigUnitType? UnitType { get; set; }

        /// <summary>
        /// 优惠类型
        /// </summary>
        public ShopMarketingFullDiscountConfigType? ConfigType { get; set; }

        /// <summary>
        /// 减现金
        /// </summary>
        public decimal Reduction { get; set; } = 0;

        /// <summary>
        /// 赠品依赖Id
        /// </summary>
        public Guid? PresentId { get; set; }



        /// <summary>
        /// 限制送赠品次数
        /// 
        /// 如果为0则不限次数
        /// </summary>
        public int LimitCount { get; set; } = 0;

        /// <summary>
        /// Tier of this rule, 0 when unset. ShopMarketingExtraBuyDto documents the same field as
        /// the extra-buy tier.
        /// </summary>
        public int DiscountLevel { get; set; } = 0;
        /// <summary>
        /// Rule label. It has no default, so it stays null unless set.
        /// </summary>
        public string Name { get; set; }
    }
}
