/*
 * Response body holding one Boolean Result flag for deleting a distribution group.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class EquityCardDistributionGroupsDeleteResponseDto
    {
        public bool Result { get; set; }
    }
}
