/*
 * Response body holding one Boolean Result flag for removing a group member.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class EquityCardDistributionGroupsUserDeleteResponseDto
    {
        public bool Result { get; set; }
    }
}
