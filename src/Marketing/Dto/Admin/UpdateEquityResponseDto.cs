/*
 * Pairs by name with UpdateEquityRequestDto, returning only a boolean Result.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class UpdateEquityResponseDto
    {
        public bool Result { get; set; }
    }
}
