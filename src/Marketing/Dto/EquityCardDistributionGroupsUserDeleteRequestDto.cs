/*
 * Request body naming, by Guid, the group and the user that a group-user delete acts on.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    public class EquityCardDistributionGroupsUserDeleteRequestDto
    {
        [Required]
        public Guid GroupId { get; set; }

        [Required]
        public Guid UserId { get; set; }
    }
}
