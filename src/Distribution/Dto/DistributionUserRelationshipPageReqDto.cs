/*
 * Paged query for distribution user relationships, adding to PagingBase a keyword and a required
 * site code of 3 to 50 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Distribution.Dto
{
    [System.Serializable]
    public class DistributionUserRelationshipPageRequestDto : PagingBase
    {
        /// <summary>
        /// Optional, with no length limit.
        /// </summary>
        public string Keyword { get; set; }

        /// <summary>
        /// 站点标识
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; }
    }
}
