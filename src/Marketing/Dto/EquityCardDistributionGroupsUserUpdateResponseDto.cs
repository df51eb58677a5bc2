/*
 * Response body whose one Result flag reports the outcome of a group-user update.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    public class EquityCardDistributionGroupsUserUpdateResponseDto
    {
        public bool Result { get; set; }
    }
}
