/*
 * Response body holding one Boolean Result flag for deleting an activity page.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class DeleteShopActivityPageResponseDto
    {
        public bool Result { get; set; }
    }
}
