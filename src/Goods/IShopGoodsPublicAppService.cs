using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Common;
using QuaviNia.XTime.Shop.Goods.Public.Dto;

namespace QuaviNia.XTime.Shop.Goods
{
    /// <summary>
    /// 商品API 商城端API
    /// </summary>
    public interface IShopGoodsPublicAppService : IApplicationService
    {
        #region 商品基础信息

        /// <summary>
        /// 分页查询商品商品SKU列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<GoodSkuPageResponseDto>>> GetGoodSkuPageAsync(GoodSkuPageRequestDto input);

        /// <summary>
        /// 根据商品ID查询商品详细信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<GoodsDetailDto>> GetAsync(Guid id, ShopGoodsDetailRequestDto input);

        /// <summary>
        /// 根据skuId获取商品详细信息
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<ShopGoodsBySKUResponseDto>> GetShopGoodsBySKUAsync(ShopGoodsBySKURequestDto input);

    

        /// <summary>
        /// 根据sku编码查询商品信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        Task<ResponseData<GoodsDetailDto>> GetGoodsInfoBySkuCode(string code);

        /// <summary>
        /// 获取商品SKU的评论列表
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<ShopGoodsSkuReviewsPageResponseDto>> ShopGoodsSkuReviewsPageAsync(ShopGoodsSkuReviewsPageRequestDto input);
        #endregion
    }
}
