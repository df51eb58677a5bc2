using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Goods.Admin.Dto;
using QuaviNia.XTime.Common;

namespace QuaviNia.XTime.Shop.Goods
{
    /// <summary>
    /// 商城商品API
    /// </summary>
    public interface IShopGoodsAdminAppService : IApplicationService
    {
        #region 商品基础信息
        /// <summary>
        /// 创建商品基础信息
        /// <para>POST/manage/goods</para>
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<GoodsCreateUpdateResponseDto>> CreateGoodsAsync(GoodsCreateRequestDto input);

        /// <summary>
        /// 编辑商品基础信息
        /// <para>PUT/manage/goods/{goodsId}</para>
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<GoodsCreateUpdateResponseDto>> UpdateGoodsAsync(Guid id, GoodsUpdateRequestDto input);

        /// <summary>
        /// 获取商品基础信息
        /// <para>GET/manage/goods/{goodsId}</para>
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<GoodsDetailDto>> GetGoodsAsync(Guid id);

        /// <summary>
        /// 删除商品
        /// <para>DELETE/manage/goods/{goodsId}</para>
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<GoodsCreateUpdateResponseDto>> DeleteGoodsAsync(Guid id);

        /// <summary>
        /// 分页获取商品列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<GoodsPageResponseDto>>> GetGoodsPageAsync(GoodsPageRequestDto input);

        /// <summary>
        /// 库存调整
        /// <para>PUT/manage/goods/{goodsId}/adjustStock</para>
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<GoodsCreateUpdateResponseDto>> StockAdjustmentAsync(Guid id, GoodsStockAdjustmentRequestDto input);

        /// <summary>
        /// 是否推荐此商品配置 true推荐 false不推荐
        /// <para>PUT/manage/goods/{goodsId}/recommend</para>
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<GoodsCreateUpdateResponseDto>> UpdateIsRecommendGoodsAsync(Guid id, GoodsIsRecommendRequestDto input);

        /// <summary>
        /// 更新商品上下架状态
        /// <para>PUT/manage/goods/{goodsId}/switch</para>
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<GoodsCreateUpdateResponseDto>> UpdateGoodsStatusAsync(Guid id, GoodsStatusRequestDto input);

        /// <summary>
        /// 进行中的商品营销信息
        /// <para>POST/manage/goodsGift</para>
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<GoodsGiftPageResponseDto>>> GetGoodsGiftPageAsync(GoodsGiftPageRequestDto input);

        /// <summary>
        /// 获取商品介绍
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<string>> GetGoodsIntroduceAsync(Guid id);

        /// <summary>
        /// 获取商品SKU列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<GoodsSkuPageResponseDto>>> GoodsSkuPageAsync(GoodsSkuPageRequestDto input);

        /// <summary>
        /// 检查某商品SKU是否已经存在于指定时间段内其他营销中
        /// </summary>
        /// <param name="marketingStartTime"></param>
        /// <param name="marketingEndTime"></param>
        /// <param name="skuIds"></param>
        /// <returns>返回在指定时间段内存在的商品SKUID信息</returns>
        Task<List<(Guid goodId, Guid skuId)>> CheckMarketingGoodSku(DateTime marketingStartTime, DateTime marketingEndTime, List<Guid> skuIds);
        #endregion
    }
}
