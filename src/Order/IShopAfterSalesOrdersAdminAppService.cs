using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Order.Dto.Admin;
using QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// 售后单(管理后台)
    ///</summary>
    public interface IShopAfterSalesOrdersAdminAppService : IApplicationService
    {
        /// <summary>
        /// 售后单列表
        ///</summary>
        ///<param name="input"></param>
        ///<returns></returns>
        Task<ResponseData<PagedResultDto<AfterSalesOrderPageResponseDto>>> GetAfterSalesOrderPageAsync(AfterSalesOrderPageRequestDto input);

        /// <summary>
        /// 售后单详情
        ///</summary>
        ///<param name="id"></param>
        ///<returns></returns>
        Task<ResponseData<AfterSalesOrderResponseDto>> GetAfterSalesOrdersAsync(Guid id);

        /// <summary>
        /// 售后单状态修改
        ///</summary>
        ///<param name="id"></param>
        ///<param name="input"></param>
        ///<returns></returns>
        Task<ResponseData<AfterSaleStatusChangeResponseDto>> AfterSaleStatusChangeAsync(Guid id, AfterSaleStatusChangeRequestDto input);

        /// <summary>
        /// Refund callback keyed only by appId. It returns a bare RefundCallbackResponseDto, not
        /// one wrapped in ResponseData like the other members.
        /// </summary>
        Task<RefundCallbackResponseDto> RefundCallbackFunctionAsync(Guid appId);

        /// <summary>
        /// Works on a whole order by order id, not on an after-sales id. The result is a plain
        /// string inside ResponseData.
        /// </summary>
        Task<ResponseData<string>> ShopDistributionOrderAfterSalesAsync(Guid orderId);

        /// <summary>
        /// 售后单状态修改
        ///</summary>
        ///<param name="id"></param>
        ///<param name="input"></param>
        ///<returns></returns>
        Task<ResponseData<AfterSaleStatusChangeResponseDto>> AfterSaleStatusChangeAsync(Guid id, OrderAfterSaleStatusChangeRequestDto input);
    }
}
