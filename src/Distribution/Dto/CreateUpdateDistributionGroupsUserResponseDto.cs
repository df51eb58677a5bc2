/*
 * Response with one boolean Result; same class name also exists under Admin.
 */
namespace QuaviNia.XTime.Shop.Distribution.Dto
{
    public class CreateUpdateDistributionGroupsUserResponseDto
    {
        public bool Result { get; set; }
    }
}
