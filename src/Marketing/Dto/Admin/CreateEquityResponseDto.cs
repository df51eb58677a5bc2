/*
 * Response body holding one Boolean Result flag for creating an equity card.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class CreateEquityResponseDto
    {
        public bool Result { get; set; }
    }
}
