using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 打包一口价配置
    /// </summary>
    public class ShopMarketingPackagePriceConfigDto
    {
        /// <summary>
        /// 满减最低金额
        /// </summary>
        public int FullMuch { get; set; }
     
        /// <summary>
        /// 一口价金额
        /// </summary>
        public decimal TotalPrice { get; set; }
    }
}
