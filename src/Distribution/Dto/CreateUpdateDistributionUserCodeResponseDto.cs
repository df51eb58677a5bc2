/*
 * Response wrapper carrying a single boolean Result flag for user code changes.
 */
namespace QuaviNia.XTime.Shop.Distribution.Dto
{
    public class CreateUpdateDistributionUserCodeResponseDto
    {
        public bool Result { get; set; }
    }
}
