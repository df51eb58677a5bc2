namespace QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing
{
    /// <summary>
    /// 组合套餐配置
    /// </summary>
    public class ShopMarketingPackagePriceConfigDto
    {
        public int FullMuch { get; set; } // 满足件数
        /// <summary>
        /// Whole-bundle price. FullMuch 3 with TotalPrice 99 means three items for 99.
        /// </summary>
        public decimal TotalPrice { get; set; } // 总价
    }
}
