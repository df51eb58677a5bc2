using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// No validation attributes here, so zero or negative values are not rejected.
    /// </summary>
    public class ShopMarketingGroupByConfigDto
    {
        /// <summary>
        /// 组团时效
        /// </summary>
        public int GroupTimeLimit { get; set; }

        /// <summary>
        /// 组团人数
        /// </summary>
        public int GroupNumber { get; set; }

        /// <summary>
        /// 是否参团
        /// </summary>
        public bool IsAssembleGroup { get; set; }
    }
}
