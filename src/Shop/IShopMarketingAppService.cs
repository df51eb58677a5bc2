/*
 * Declares a single app-side query that pages through add-on purchase activities shown at order
 * time, returning them in ABP's PagedResultDto inside ResponseData.
 */
using System.Threading.Tasks;
using QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing;

namespace QuaviNia.XTime.Shop.Shop
{
    public interface IShopMarketingAppService : Volo.Abp.Application.Services.IApplicationService
    {
        /// <summary>
        /// 下单加价购-活动展示
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<ShopMarketingExtraBuyPageResponseDto>>> ObtainShopMarketingExtraBuyPageFunctionAsync(ShopMarketingExtraBuyPageRequestDto input);

    }
}
