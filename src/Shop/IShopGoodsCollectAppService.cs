/*
 * Declares a user's goods favourites. Adding and checking take a SKU id, while removal takes the
 * favourite record's own id, and the favourites can also be read page by page.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Shop.Shop.Dto.ShopGoodsCollect;

namespace QuaviNia.XTime.Shop.Shop
{
    public interface IShopGoodsCollectAppService : Volo.Abp.Application.Services.IApplicationService
    {
        /// <summary>
        /// 用户收藏商品
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<ShopGoodsCollectResponseDto>> ShopGoodsCollectAsync(Guid SkuId);
        /// <summary>
        /// Returns favourites one page at a time in ABP's PagedResultDto, which carries the total
        /// count alongside the current page's items.
        /// </summary>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<ShopGoodsCollectPageResponseDto>>> ShopGoodsCollectPageAsync(ShopGoodsCollectPageRequestDto input);
        /// <summary>
        /// 根据收藏表主键删除用户收藏
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<DeleteShopGoodsCollectResponseDto>> DeleteShopGoodsCollectAsync(Guid id);

        /// <summary>
        /// 检查是否收藏
        /// </summary>
        /// <param name="SkuId"></param>
        /// <returns></returns>
        Task<ResponseData<CheckShopGoodsCollectResponseDto>> CheckShopGoodsCollectAsync(Guid SkuId);
    }
}
