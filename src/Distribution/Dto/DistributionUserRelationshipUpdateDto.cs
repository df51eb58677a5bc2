/*
 * Serializable update payload for a user's place among distribution relationships: site, user,
 * optional inviter and layer, with no validation attributes.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Distribution.Dto
{
    [Serializable]
    public class DistributionUserRelationshipUpdateDto
    {
        public Guid SiteId { get; set; }

        public string SiteCode { get; set; }

        public Guid UserId { get; set; }

        public string UserName { get; set; }

        public Guid? InviterId { get; set; }

        public string InviterName { get; set; }

        public int Layer { get; set; }
    }
}
