/*
 * Declares the admin contract for shop group solitaire: paged listing, a status update, a detail
 * lookup and paged orders.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;

namespace QuaviNia.XTime.Shop.Marketing
{
    public interface IShopGroupSolitaireAdminAppService : IApplicationService
    {
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<GetShopGroupSolitairePageResponseDto>>> GetShopGroupSolitairePageAsync(GetShopGroupSolitairePageRequestDto input);

        /// <summary>
        /// The status update takes only the id and no requested status.
        /// </summary>
        Task<ResponseData<UpdateShopGroupSolitaireStatusResponseDto>> UpdateShopGroupSolitaireStatusAsync(Guid id);

        Task<ResponseData<GetShopGroupSolitaireResponseDto>> GetShopGroupSolitaireAsync(Guid id);

        /// <summary>
        /// Orders are paged through their own request DTO.
        /// </summary>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<GetShopGroupSolitaireOrdersPageResponseDto>>> GetShopGroupSolitaireOrdersAsync(GetShopGroupSolitaireOrdersPageRequestDto input);
    }
}
