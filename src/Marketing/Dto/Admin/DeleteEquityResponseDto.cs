/*
 * Response body holding one Boolean Result flag for deleting an equity card.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class DeleteEquityResponseDto
    {
        public bool Result { get; set; }
    }
}
