/*
 * Response body holding one Boolean Result flag for moving a group member.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class EquityCardDistributionGroupsUserUpdateResponseDto
    {
        public bool Result { get; set; }
    }
}
