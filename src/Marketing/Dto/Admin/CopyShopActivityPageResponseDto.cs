/*
 * Response body holding one Boolean Result flag for copying an activity page.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class CopyShopActivityPageResponseDto
    {
        public bool Result { get; set; }
    }
}
