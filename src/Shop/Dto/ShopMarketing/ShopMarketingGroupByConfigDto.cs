/*
 * Holds group-buy settings: a time limit, a group number and an IsAssembleGroup flag, which
 * default to zero and false.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing
{
    /// <summary>
    /// 拼团配置
    /// </summary>
    public class ShopMarketingGroupByConfigDto
    {
        /// <summary>
        /// 拼团时限
        /// 
        /// 单位为秒
        /// </summary>
        public int GroupTimeLimit { get; set; }

        public int GroupNumber { get; set; }
        public bool IsAssembleGroup { get; set; }
    }

}
