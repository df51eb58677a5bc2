using QuaviNia.XTime.Shop.Shop.Dto;
using QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

namespace QuaviNia.XTime.Shop.Shop;

/// <summary>
/// 商城端订单：支付（预支付、支付、支付回调、支付状态）
/// </summary>
public partial class ShopOrdersAppService
{
    public Task<ResponseData<ShopOrderResponseDto>> CreateTotalOrderPayFunctionAsync(CreateOrderListPayRequestDto input) => throw new NotImplementedException();

    public Task<ResponseData<GetTotalOrderResponseDto>> GetTotalOrderFunctionAsync(GetTotalOrderRequestDto input) => throw new NotImplementedException();

    public Task<ResponseData<TotalOrderResponseDto>> TotalOrderFunctionAsync(TotalOrderRequestDto input) => throw new NotImplementedException();

    public Task<ResponseData<GetTotalOrderPaymentStatusResponseDto>> GetTotalOrderPaymentStatusFunctionAsync(GetTotalOrderPaymentStatusRequestDto input) =>
        throw new NotImplementedException();

    public Task<OrderPayCallbackResponseDto> OrderPayCallbackFunctionAsync(string appId) => throw new NotImplementedException();

    public Task<ResponseData<string>> OrderSignGenerateFunctionAsync(ShopOrderSignGenerateRequestDto input) => throw new NotImplementedException();

    public Task<ResponseData<TotalOrderResponseDto>> ShopOrderPayFunctionAsync(ShopOrderPayRequestDto input) => throw new NotImplementedException();

    public Task<ResponseData<ShopOrderPayBfCallBackResponseDto>> OrderPayCallbackBaoFuFunctionAsync(ShopOrderPayBfCallBackRequestDto input) =>
        throw new NotImplementedException();
}
