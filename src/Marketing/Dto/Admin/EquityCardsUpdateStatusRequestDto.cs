/*
 * Names one equity card by ID and the Status to give it.
 */
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class EquityCardsUpdateStatusRequestDto
    {
        public Guid EquityCardsId { get; set; }
        
        public Status Status { get; set; }
    }
}
