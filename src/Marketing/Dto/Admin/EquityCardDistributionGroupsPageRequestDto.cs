/*
 * Paged group search for one site, with an optional Keyword. Paging fields come from PagingBase.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class EquityCardDistributionGroupsPageRequestDto : PagingBase
    {
        [Required]
        public Guid SiteId { get; set; }
        public string? Keyword { get; set; }
    }
}
