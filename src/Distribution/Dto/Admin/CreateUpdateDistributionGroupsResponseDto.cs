/*
 * Response wrapper carrying a single boolean Result flag.
 */
namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin
{
    public class CreateUpdateDistributionGroupsResponseDto
    {
        public bool Result { get; set; }
    }
}
