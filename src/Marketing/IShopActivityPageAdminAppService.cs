/*
 * Declares the admin contract for shop activity pages: paged listing, create, update, delete,
 * detail, status change and copy. Every method except listing and create is keyed by a Guid id.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;

namespace QuaviNia.XTime.Shop.Marketing
{
    public interface IShopActivityPageAdminAppService : IApplicationService
    {
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<GetShopActivityPageResponseDto>>> GetShopActivityPageAsync(GetShopActivityPageRequestDto input);

        Task<ResponseData<CreateShopActivityPageResponseDto>> CreateShopActivityPageAsync(CreateShopActivityPageRequestDto input);

        Task<ResponseData<UpdateShopActivityPageResponseDto>> UpdateShopActivityPageAsync(Guid id, UpdateShopActivityPageRequestDto input);

        Task<ResponseData<DeleteShopActivityPageResponseDto>> DeleteShopActivityPageAsync(Guid id);

        Task<ResponseData<GetShopActivityPageInfoResponseDto>> GetShopActivityPageInfoAsync(Guid id);

        /// <summary>
        /// The new status comes in the request DTO. This differs from the id-only status changes in
        /// the other admin services.
        /// </summary>
        Task<ResponseData<UpdateShopActivityPageStatusResponseDto>> UpdateShopActivityPageStatusAsync(Guid id, UpdateShopActivityPageStatusRequestDto input);

        /// <summary>
        /// Copy needs no body, only the id of the page to duplicate.
        /// </summary>
        Task<ResponseData<CopyShopActivityPageResponseDto>> CopyShopActivityPageAsync(Guid id);
    }
}
