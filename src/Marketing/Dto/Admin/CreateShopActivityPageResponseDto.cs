/*
 * Response body holding one Boolean Result flag for creating an activity page.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class CreateShopActivityPageResponseDto
    {
        public bool Result { get; set; }
    }
}
