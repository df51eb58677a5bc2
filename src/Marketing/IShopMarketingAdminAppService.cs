using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 营销服务
    /// </summary>
    public interface IShopMarketingAdminAppService : IApplicationService
    {
        /// <summary> 
        /// 营销列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<ShopMarketingPageResponseDto>>> GetMarketingPageFunctionAsync(ShopMarketingPageRequestDto input);

        /// <summary>
        /// 营销详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<ShopMarketingDetailDto>> GetMarketingDetailFunctionAsync(Guid id);

        /// <summary>
        /// 营销创建
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<ShopMarketingCreateUpdateResponseDto>> AddMarketingFunctionAsync(ShopMarketingCreateDto input);

        /// <summary>
        /// 编辑营销
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<ShopMarketingCreateUpdateResponseDto>> UpdateMarketingFunctionAsync(Guid id, ShopMarketingUpdateDto input);

        /// <summary>
        ///  编辑营销状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<ShopMarketingCreateUpdateResponseDto>> UpdateMarketingStatusFunctionAsync(Guid id, ShopMarketingStatusUpdateDto input);

        /// <summary>
        /// 营销配置新增
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<ShopMarketingConfigCreateUpdateResponseDto>> AddMarketingConfigFunctionAsync(ShopMarketingConfigCreateDto input);

        /// <summary>
        /// 编辑营销配置
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<ShopMarketingConfigCreateUpdateResponseDto>> UpdateMarketingConfigFunctionAsync(Guid id, ShopMarketingConfigUpdateDto input);

        /// <summary>
        /// 营销配置列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<ShopMarketingConfigPageResponseDto>>> GetMarketingConfigPageFunctionAsync(ShopMarketingConfigPageRequestDto input);

        /// <summary>
        /// 营销配置详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<ShopMarketingConfigDetailDto>> GetMarketingConfigDetailFunctionAsync(Guid id);

        /// <summary>
        /// 营销数据明细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<GetMarketingDataResponseDto>> GetMarketingDataAsync(Guid id);

        /// <summary>
        /// 营销商品信息
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<MarketingGoodsSkuPageResponseDto>>> MarketingGoodsAsync(MarketingGoodsPageRequestDto input);
    }
}
