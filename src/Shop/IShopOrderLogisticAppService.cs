using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaviNia.XTime.Shop.Shop.Dto.Logistic;

namespace QuaviNia.XTime.Shop.Shop
{
    /// <summary>
    /// Order and after-sales logistics. AnalysisLogistic is synchronous and works only on an
    /// already fetched response, so it can be called without awaiting. GetShopOrderLogistic returns
    /// a Task despite having no Async suffix.
    /// </summary>
    public interface IShopOrderLogisticAppService: Volo.Abp.Application.Services.IApplicationService
    {
        /// <summary>
        /// 获取订单物流
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<GetLogisticResponseDto>> GetShopOrderLogistic(GetLogisticRequestDto input);

        /// <summary>
        /// 获取总订单包含子订单物流信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<List<GetShopOrderLogisticResponseDto>>> GetTotalOrderLogisticAsync(Guid id);

        /// <summary>
        /// 分析订单物流
        /// </summary>
        /// <param name="logisticInfo"></param>
        /// <returns></returns>
        Logistic AnalysisLogistic(GetLogisticResponseDto logisticInfo);


        /// <summary>
        /// 获取售后订单物流信息
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<GetShopOrderLogisticResponseDto>> GetAfterSaleOrderLogisticAsync(GetAfterSaleOrderLogisticRequestDto input);

        /// <summary>
        /// 获取物流分页信息
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<GetLogisticsPageResponseDto>>> GetLogisticsPageAsync(GetLogisticsPageRequestDto input);
    }
}
