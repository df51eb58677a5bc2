/*
 * Declares the group solitaire contract: create, read, update and delete by Guid, a paged listing,
 * PubilcShopGroupSolitaireAsync and a distribution user info lookup. Its request and response DTOs
 * are drawn partly from the Marketing admin DTO namespace.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Shop.Shop.Dto;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;


namespace QuaviNia.XTime.Shop.Shop
{
    /// <summary>
    /// 公众号接龙
    /// </summary>
    public interface IShopGroupSolitaireAppService : Volo.Abp.Application.Services.IApplicationService
    {
        /// <summary>
        /// The listing is paged through ABP's PagedResultDto, and the read, update and delete calls
        /// below address a single record by its Guid.
        /// </summary>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<GetShopGroupSolitairePageResponseDto>>> GetShopGroupSolitairePageAsync(GetShopGroupSolitairePageRequestDto input);

        Task<ResponseData<CreateShopGroupSolitaireResponseDto>> CreateShopGroupSolitaireAsync(CreateShopGroupSolitaireRequestDto input);

        Task<ResponseData<GetShopGroupSolitaireResponseDto>> GetShopGroupSolitaireAsync(Guid id);

        Task<ResponseData<UpdateShopGroupSolitaireResponseDto>> UpdateShopGroupSolitaireAsync(Guid id, UpdateShopGroupSolitaireRequestDto input);

        Task<ResponseData<DeleteShopGroupSolitaireResponseDto>> DeleteShopGroupSolitaireAsync(Guid id);
        Task<ResponseData<PubilcShopGroupSolitaireResponseDto>> PubilcShopGroupSolitaireAsync(PubilcShopGroupSolitaireRequestDto input);
        /// <summary>
        /// Takes no arguments. The interface names no user, so whose distribution info comes back
        /// is decided inside the implementation.
        /// </summary>
        Task<ResponseData<DistributionUserInfoResponseDto>> DistributionUserInfoAsync();

    }
}
