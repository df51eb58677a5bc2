using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder;

namespace QuaviNia.XTime.Shop.Shop
{
    /// <summary>
    /// After-sales orders, created either by the user or on a user's behalf by customer service.
    /// Both create paths return the same response DTO, so callers handle them alike. Status change
    /// takes the order id apart from the body. The refund callback is reached through ResponseData
    /// like the other methods.
    /// </summary>
    public interface IShopAfterSalesOrdersAppService: Volo.Abp.Application.Services.IApplicationService
    {
        /// <summary>
        /// 新建售后
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<CreateShopAfterSalesOrderResponseDto>> CreateShopAfterSalesOrderAsync(CreateShopAfterSalesOrderRequestDto input);

        /// <summary>
        /// 根据售后查询售后金额（预计实际退款金额）
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<OrderGoodRefundMoneyResponseDto>> OrderGoodRefundMoneyAsync(OrderGoodRefundMoneyRequestDto input);

        /// <summary>
        /// 获取售后订单分页信息(售后订单列表)
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<AfterSalesOrderPageResponseDto>>> GetAfterSalesOrderPageAsync(AfterSalesOrderPageRequestDto input);

        /// <summary>
        /// 售后订单详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<AfterSalesOrderResponseDto>> GetAfterSalesOrdersAsync(Guid id);

        /// <summary>
        /// 售后订单状态变更(取消售后)
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<AfterSaleStatusChangeResponseDto>> AfterSaleStatusChangeAsync(Guid id ,AfterSaleStatusChangeRequestDto input);

        /// <summary>
        /// 售后服务类型
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<AfterSaleTypeResponseDto>> GetAfterSaleTypeAsync(AfterSaleTypeRequestDto input);

        /// <summary>
        /// 售后商品状态
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<List<AfterSaleGoodsStatusResponseDto>>> GetAfterSaleGoodsStatusAsync(AfterSaleGoodsStatusRequestDto input);

        /// <summary>
        /// 售后原因
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<List<AfterSalesReasonResponseDto>>> GetAfterSalesReasonAsync(AfterSalesReasonRequestDto input);

        /// <summary>
        /// 客服代创建售后处理
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<CreateShopAfterSalesOrderResponseDto>> ShopCreateAfterSalesOrderAsync(ShopCreateAfterSalesOrderRequestDto input);

        /// <summary>
        /// 根据售后订单退款成功回调
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<AfterSaleOrderPaySplitRefundCallBackResponseDto>> AfterSaleOrderPaySplitRefundCallBackAsync(AfterSaleOrderPaySplitRefundCallBackRequestDto input);
    }
}
