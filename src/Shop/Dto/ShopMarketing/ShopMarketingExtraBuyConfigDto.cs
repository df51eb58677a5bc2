namespace QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing
{
    /// <summary>
    /// Extra-buy configuration: a list of tiered rules, each able to name the goods that qualify.
    /// </summary>
    public class ShopMarketingExtraBuyConfigDto
    {
        /// <summary>
        /// Not initialised, so it is null until it is assigned or deserialized.
        /// </summary>
        public List<ShopMarketingExtraBuyDto> DiscountConfigs { get; set; }
    }

    public class ShopMarketingExtraBuyDto
    {
        /// <summary>
        /// Order amount this tier must reach, as documented on ShopMarketingDiscountConfigDto.
        /// </summary>
        public decimal ReachedDiscountOrderAmount { get; set; }


        /// <summary>
        /// 是否不封顶
        /// </summary>
        public bool NoCap { get; set; } = false;

        /// <summary>
        /// 单位类型
        /// </summary>
        public QuaviNia.XTime.Shop.Enum.ShopMarketingDiscountConfigUnitType? UnitType { get; set; }

        /// <summary>
        /// 优惠类型
        /// </summary>
        public QuaviNia.XTime.Shop.Enum.ShopMarketingFullDiscountConfigType? ConfigType { get; set; }

        /// <summary>
        /// 减现金
        /// </summary>
        public decimal Reduction { get; set; } = 0;

        /// <summary>
        /// 赠品依赖Id / 加价购ID或换购ID
        /// </summary>
        public Guid? PresentId { get; set; }

        /// <summary>
        /// 限制送赠品次数
        /// 
        /// 如果为0则不限次数
        /// </summary>
        public int LimitCount { get; set; } = 0;

        /// <summary>
        /// 	加价换购档次
        /// </summary>
        public int DiscountLevel { get; set; } = 0;

        /// <summary>
        /// 达标商品Id
        /// </summary>
        public List<ShopMarketingGoodsDto> ReachStanderGoodsList { get; set; }
        public string Name { get; set; }
    }
}
