/*
 * Request moving one user, given by UserId, to the group given by NewGroupId.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class EquityCardDistributionGroupsUserUpdateRequestDto
    {
        [Required]
        public Guid UserId { get; set; }
        [Required]
        public Guid NewGroupId { get; set; }
    }
}
