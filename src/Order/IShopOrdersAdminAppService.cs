using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Order.Dto.Admin;
using OrderCreateUpdateResponseDto = QuaviNia.XTime.Shop.Shop.Dto.OrderCreateUpdateResponseDto;
using OrdersDto = QuaviNia.XTime.Shop.Shop.Dto.OrdersDto;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// 订单管理(管理后台)
    /// </summary>
    public interface IShopOrdersAdminAppService : IApplicationService
    {
        /// <summary>
        /// 订单管理列表
        ///</summary>
        ///<param name="input"></param>
        ///<returns></returns>
        Task<ResponseData<PagedResultDto<OrdersPageResponseDto>>> GetOrdersPageAsync(OrdersPageRequestDto input);

        /// <summary>
        /// 修改订单状态
        ///</summary>
        ///<param name="orderId"></param>
        ///<param name="input"></param>
        ///<returns></returns>
        Task<ResponseData<OrderCreateUpdateResponseDto>> UpdateOrderStatusAsync(Guid orderId, UpdateOrderStatusRequestDto input);

        /// <summary>
        /// 订单备注修改
        ///</summary>
        ///<param name="orderId"></param>
        ///<param name="input"></param>
        ///<returns></returns>
        Task<ResponseData<OrderCreateUpdateResponseDto>> UpdateOrderRemarkAsync(Guid orderId, UpdateOrderRemarkRequestDto input);

        /// <summary>
        /// 订单价格修改
        ///</summary>
        ///<param name="orderId"></param>
        ///<param name="input"></param>
        ///<returns></returns>
        Task<ResponseData<OrderCreateUpdateResponseDto>> UpdateOrderPriceAsync(Guid orderId, UpdateOrderPriceRequestDto input);

        /// <summary>
        /// 订单地址修改
        ///</summary>
        ///<param name="orderId"></param>
        ///<param name="input"></param>
        ///<returns></returns>
        Task<ResponseData<OrderCreateUpdateResponseDto>> UpdateOrderAddressAsync(Guid orderId, UpdateOrderAddressRequestDto input);

        /// <summary>
        /// 订单详情
        ///</summary>
        ///<param name="orderId"></param>
        ///<returns></returns>
        Task<ResponseData<OrdersDto>> GetOrderAsync(Guid orderId);

        /// <summary>
        /// 订单关闭
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<string>> CloseOrderAsync(Guid id);

        /// <summary>
        /// 个人中心栏位订单统计
        ///</summary>
        ///<param name="input"></param>
        ///<returns></returns>
        Task<ResponseData<PagedResultDto<UserOrdersPageResponseDto>>> GetUserOrdersPageFunctionAsync(UserOrdersPageRequestDto input);
    }
}
