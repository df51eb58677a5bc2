/*
 * Declares app-side goods lookups keyed by goods id, one returning a structured detail DTO and one
 * returning the introduction as a string, plus a stock adjustment for the shop workbench.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Shop.Shop.Dto;

namespace QuaviNia.XTime.Shop.Shop
{
    public interface IShopGoodsAppService : Volo.Abp.Application.Services.IApplicationService
    {
        /// <summary>
        /// Unlike the introduction call below it, this one returns the structured GoodsDetailDto
        /// inside ResponseData.
        /// </summary>
        Task<ResponseData<GoodsDetailDto>> GetAppGoodsFunctionAsync(Guid goodsId);

        /// <summary>
        /// 获取商品详情
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<string>> GetAppGoodsIntroduceFunctionAsync(Guid goodsId);

        /// <summary>
        /// 商城工作台商品库存调整
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<GoodsCreateUpdateResponseDto>> StockAdjustmentAsync(GoodsStockAdjustmentRequestDto input);
    }
}
