/*
 * Declares goods reviews from the app side. A review is created from a request body, and later
 * read or changed by its Guid. Reviews can be paged, and so can the user's goods that have not
 * been reviewed yet, which makes that second list the natural source of items to pass into
 * creation.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Shop.Shop.Dto.ShopOrderGoodsReviews;
using QuaviNia.XTime.Shop.Order.Dto.Admin;

namespace QuaviNia.XTime.Shop.Shop
{
    /// <summary>
    /// Both paged queries return ABP's PagedResultDto, which holds the total match count next to
    /// the current page's items, inside the ResponseData envelope.
    /// </summary>
    public interface IShopOrderGoodsReviewsAppService : Volo.Abp.Application.Services.IApplicationService
    {
        /// <summary>
        /// 新增商品评价
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<CreateShopOrderGoodsReviewsResponseDto>> CreateShopOrderGoodsReviewsAsync(CreateShopOrderGoodsReviewsRequestDto input);

        /// <summary>
        /// 商品评价（分页）
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<ShopOrderGoodsReviewsPageResponseDto>>> ShopOrderGoodsReviewsPageAsync(ShopOrderGoodsReviewsPageRequestDto input);

        /// <summary>
        /// 商品评价(详情)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<ShopOrderGoodsReviewsResponseDto>> GetShopOrderGoodsReviewsAsync(Guid id);

        /// <summary>
        /// 新增商品评价修改
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<ChangeShopOrderGoodsReviewsResponseDto>> ChangeShopOrderGoodsReviewsAsync(Guid id, ChangeShopOrderGoodsReviewsRequestDto input);

        /// <summary>
        /// 分页(用户未评价商品列表)
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<ShopOrderGoodsNotReviewsPageResponseDto>>> ShopOrderGoodsNotReviewsPageAsync(ShopOrderGoodsNotReviewsPageRequestDto input);

    }
}
