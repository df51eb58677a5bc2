/*
 * Response wrapper with one boolean Result; another namespace has a same-named class.
 */
namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin
{
    public class CreateUpdateDistributionGroupsUserResponseDto
    {
        public bool Result { get; set; }
    }
}
