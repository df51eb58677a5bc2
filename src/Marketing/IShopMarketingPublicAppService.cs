/*
 * Declares the public marketing contract: an unpaged marketing list, goods looked up by id as a
 * ShopGoodsBySKUResponseDto from the goods DTO namespace, and paged and single group-buy queries.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Goods.Public.Dto;
using QuaviNia.XTime.Shop.Marketing.Dto.Public;

namespace QuaviNia.XTime.Shop.Marketing
{
    public interface IShopMarketingPublicAppService : IApplicationService
    {
        /// <summary>
        /// Returns the whole filtered list as a List, without paging.
        /// </summary>
        Task<ResponseData<List<GetShopMarketingListResponseDto>>> GetShopMarketingListAsync(GetShopMarketingListRequestDto input);

        Task<ResponseData<ShopGoodsBySKUResponseDto>> GetShopMarketingGoodsAsync(Guid id);

        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<GetShopMarketingGroupBuyPageResponseDto>>> GetShopMarketingGroupBuyPageAsync(GetShopMarketingGroupBuyPageRequestDto input);

        Task<ResponseData<GetShopMarketingGroupBuyResponseDto>> GetShopMarketingGroupBuyAsync(Guid id);
    }
}
