/*
 * Update request carrying only an optional Name, which may be null.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class EquityCardDistributionGroupsUpdateRequestDto
    {
        public string? Name { get; set; }
    }
}
