using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaviNia.XTime.Shop.Shop.Dto;
using QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

namespace QuaviNia.XTime.Shop.Shop
{
    /// <summary>
    /// Order flow per the summaries: CreateOrderFunctionAsync comes before
    /// CreateTotalOrderPayFunctionAsync. OrderPayCallbackFunctionAsync is the only method returning
    /// its DTO bare rather than inside ResponseData. GetTotalOrderFunctionAsync is overloaded: a
    /// Guid gives the order detail, and a GetTotalOrderRequestDto gives the pre-payment answer, so
    /// callers bind by argument type.
    /// </summary>
    public interface IShopOrdersAppService : Volo.Abp.Application.Services.IApplicationService
    {
        /// <summary>
        /// 获取总订单分页信息
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<TotalOrdersPageResponseDto>>> GetTotalOrdersPageFunctionAsync(TotalOrdersPageRequestDto input);

        /// <summary>
        /// 获取总订单各个状态统计(当前用户)
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<List<GetOrdersStatusCountResponseDto>>> GetTotalOrdersStatusCountFunctionAsync(GetOrdersStatusCountRequestDto input);

        /// <summary>
        /// 根据订单ID修改总订单
        /// </summary>
        /// <param name="totalOrderId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<UpdateShopOrderStatusResponseDto>> UpdateTotalOrderStatusFunctionAsync(Guid totalOrderId, UpdateShopOrderStatusRequestDto input);

        /// <summary>
        /// 根据子订单ID修改子订单状态
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<UpdateShopOrderStatusResponseDto>> UpdateOrderStatusFunctionAsync(Guid orderId, UpdateShopOrderStatusRequestDto input);

        /// <summary>
        /// 根据子订单ID增加商品库存
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        Task<ResponseData<UpdateShopGoodsStockResponseDto>> UpdateShopGoodsStockFunctionAsync(Guid orderId);

        /// <summary>
        /// 修改订单地址
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<OrderCreateUpdateResponseDto>> UpdateTotalOrderAddressFunctionAsync(Guid totalOrderId, UpdateOrderAddressAppRequestDto input);

        /// <summary>
        /// 获取总订单详情
        /// </summary>
        /// <param name="totalOrderId"></param>
        /// <returns></returns>
        Task<ResponseData<GetTotalOrderInfoResponseDto>> GetTotalOrderFunctionAsync(Guid totalOrderId);

        /// <summary>
        /// 逻辑删除订单
        /// </summary>
        /// <param name="totalOrderId"></param>
        /// <returns></returns>
        Task<ResponseData<OrderCreateUpdateResponseDto>> DeleteTotalOrdersFunctionAsync(Guid totalOrderId);

        /// <summary>
        /// 创建订单(先调用此方法,再调预下单)
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<CreateShopOrderResponseDto>> CreateOrderFunctionAsync(CreateShopOrderRequestDto input);

        /// <summary>
        /// Enum here resolves to the QuaviNia.XTime.Shop.Enum namespace rather than System.Enum,
        /// because enclosing namespaces are searched before the file's using directives. Answers
        /// GoodSkuInfoDto entries for the given SKUs and order source.
        /// </summary>
        Task<ResponseData<List<GoodSkuInfoDto>>> CheckShopGoodsFunctionAsync(List<ShopOrderGoodsSkuDto> SkuList, Enum.OrderSource orderSource);

        /// <summary>
        /// 创建返回预支付订单
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<ShopOrderResponseDto>> CreateTotalOrderPayFunctionAsync(CreateOrderListPayRequestDto input);

        /// <summary>
        /// 获取订单(预支付返回)
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<GetTotalOrderResponseDto>> GetTotalOrderFunctionAsync(GetTotalOrderRequestDto input);

        /// <summary>
        /// 获取总订单详情（预下单返回所需要相应参数）
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<TotalOrderResponseDto>> TotalOrderFunctionAsync(TotalOrderRequestDto input);

        /// <summary>
        /// 订单详情--查询支付状态
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<GetTotalOrderPaymentStatusResponseDto>> GetTotalOrderPaymentStatusFunctionAsync(GetTotalOrderPaymentStatusRequestDto input);

        /// <summary>
        /// 订单支付回调
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="input">宝付的支付通知</param>
        /// <returns></returns>
        Task<OrderPayCallbackResponseDto> OrderPayCallbackFunctionAsync(string appId, ShopOrderPayBfCallBackRequestDto input);

        /// <summary>
        /// 订单下单签名
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<string>> OrderSignGenerateFunctionAsync(ShopOrderSignGenerateRequestDto input);

        /// <summary>
        /// 订单支付
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<TotalOrderResponseDto>> ShopOrderPayFunctionAsync(ShopOrderPayRequestDto input);


        /// <summary>
        /// 订单支付回调--宝付
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<ShopOrderPayBfCallBackResponseDto>> OrderPayCallbackBaoFuFunctionAsync(ShopOrderPayBfCallBackRequestDto input);


    }
}
