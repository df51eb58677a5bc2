/*
 * Response body holding one Boolean Result flag for updating a group.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class EquityCardDistributionGroupsUpdateResponseDto
    {
        public bool Result { get; set; }
    }
}
