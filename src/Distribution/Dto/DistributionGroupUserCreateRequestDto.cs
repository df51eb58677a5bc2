using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Distribution.Dto
{
    /// <summary>
    /// 会员留资成为分销会员
    /// </summary>
    public class DistributionGroupUserCreateRequestDto
    {
        /// <summary>
        /// 站点标识
        /// </summary>
        [Required]
        public string SiteCode { get; set; }
    }
}
