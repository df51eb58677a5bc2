/*
 * Reply holding a single Result flag for a status change.
 */
namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class EquityCardsUpdateStatusResponseDto
    {
        public bool Result { get; set; }
    }
}
