/*
 * Request naming, by SiteId, the site whose distribution groups are listed.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class EquityCardDistributionGroupsListRequestDto
    {
        [Required]
        public Guid SiteId { get; set; }
    }
}
