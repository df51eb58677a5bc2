/*
 * One member row of a group listing. GroupUserId is a separate identifier from UserId, and all
 * three text fields may be null.
 */
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class EquityCardDistributionGroupsUserPageResponseDto
    {
        public Guid GroupUserId { get; set; }
        public Guid UserId { get; set; }
        public string? UserName { get; set; }
        public string? Name { get; set; }
        public string? PhoneNumber { get; set; }
    }
}
