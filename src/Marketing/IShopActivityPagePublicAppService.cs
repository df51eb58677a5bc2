/*
 * Declares a public lookup of one shop activity page by id, using the Public DTO namespace rather
 * than the Admin one.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Marketing.Dto.Public;

namespace QuaviNia.XTime.Shop.Marketing
{
    public interface IShopActivityPagePublicAppService: IApplicationService
    {
        Task<ResponseData<GetShopActivityPageInfoResponseDto>> GetShopActivityPageInfoAsync(Guid id);
    }
}
