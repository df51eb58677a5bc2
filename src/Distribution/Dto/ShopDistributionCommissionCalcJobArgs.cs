/*
 * Arguments for the distribution commission calculation job: an optional tenant ID and the site
 * code to process.
 */
using System;

namespace QuaviNia.XTime.Shop.Distribution.Dto
{
    public class ShopDistributionCommissionCalcJobArgs
    {
        /// <summary>
        /// 租户ID
        /// </summary>
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 站点标识
        /// </summary>
        public string SiteCode { get; set; }
    }
}
