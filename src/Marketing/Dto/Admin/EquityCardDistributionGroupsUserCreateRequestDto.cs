/*
 * Request that adds several users, listed in UserIds, to one group of a site. Required accepts an
 * empty list. The paired response reports a single Result flag.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class EquityCardDistributionGroupsUserCreateRequestDto
    {
        [Required]
        public Guid SiteId { get; set; }
        [Required]
        public List<Guid> UserIds { get; set; }
        [Required]
        public Guid GroupId { get; set; }
    }

    public class EquityCardDistributionGroupsUserCreateResponseDto
    {
        public bool Result { get; set; }
    }
}
