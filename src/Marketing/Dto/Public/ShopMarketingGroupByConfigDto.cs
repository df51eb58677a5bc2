namespace QuaviNia.XTime.Shop.Marketing.Dto.Public
{
    /// <summary>
    /// GroupTimeLimit is in minutes; for example, 90 means one and a half hours.
    /// </summary>
    public class ShopMarketingGroupByConfigDto
    {
        /// <summary>
        /// 成团时间限制（分钟）
        /// </summary>
        public int GroupTimeLimit { get; set; }

        /// <summary>
        /// 参团人数限制
        /// </summary>
        public int GroupNumber { get; set; }

        /// <summary>
        /// 是否自动成团
        /// </summary>
        public bool IsAssembleGroup { get; set; }
    }
}
