using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Order.Dto.Admin;
using QuaviNia.XTime.Shop.Shop.Dto.Logistic;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// 订单物流(管理后台)
    /// </summary>
    public interface IShopOrderLogisticAdminAppService : IApplicationService
    {
        /// <summary>
        /// 订单物流查询
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<GetLogisticResponseDto>> GetShopOrderLogistic(GetLogisticRequestDto input);

        /// <summary>
        /// 翼快递物流信息解析
        /// </summary>
        /// <param name="logisticInfo">翼快递物流</param>
        /// <returns></returns>
        Logistic AnalysisLogistic(GetLogisticResponseDto logisticInfo);

        /// <summary>
        /// 订单物流详情
        /// </summary>
        /// <param name="id">订单Id</param>
        /// <returns></returns>
        Task<ResponseData<List<GetShopOrderLogisticResponseDto>>> GetOrderLogisticAsync(Guid id);


        /// <summary>
        /// 售后单物流详情
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<GetShopOrderLogisticResponseDto>> GetAfterSaleOrderLogisticAsync(GetAfterSaleOrderLogisticRequestDto input);
    }
}
