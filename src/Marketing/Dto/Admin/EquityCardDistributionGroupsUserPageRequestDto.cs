/*
 * Paged request for the members of one group within one site, optionally narrowed by Keyword.
 * Paging fields come from PagingBase.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class EquityCardDistributionGroupsUserPageRequestDto : PagingBase
    {
        [Required]
        public Guid SiteId { get; set; }
        [Required]
        public Guid GroupId { get; set; }
        
        public string? Keyword { get; set; }
    }
}
