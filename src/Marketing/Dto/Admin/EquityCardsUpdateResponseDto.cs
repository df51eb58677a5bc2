/*
 * Update reply: inherited entity Id plus a Result flag.
 */
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    public class EquityCardsUpdateResponseDto: EntityDto<Guid>
    {
        public bool Result { get; set; }
    }
}
