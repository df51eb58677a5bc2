/*
 * Admin-side order logistics. Waybill querying and parsing are handed to the injected storefront
 * logistics service. This class looks orders up by id alone and passes its own database context to
 * the shared waybill and after-sale helpers.
 */
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Shop;
using QuaviNia.XTime.Shop.Shop.Dto.Logistic;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Order;

/// <summary>
/// 订单物流（后台）：运单查询与解析同商城端，子订单与售后单的运单轨迹
/// </summary>
public class ShopOrderLogisticAdminAppService(ShopDbContext dbContext, IShopOrderLogisticAppService logistic) : ApplicationService, IShopOrderLogisticAdminAppService
{
    public Task<ResponseData<GetLogisticResponseDto>> GetShopOrderLogistic(GetLogisticRequestDto input) => logistic.GetShopOrderLogistic(input);

    public Logistic AnalysisLogistic(GetLogisticResponseDto logisticInfo) => logistic.AnalysisLogistic(logisticInfo);

    /// <summary>
    /// The sub-order is found by id only, with no user id passed. Every waybill on it is traced,
    /// and an unknown id gives a 404 Fail.
    /// </summary>
    public async Task<ResponseData<List<GetShopOrderLogisticResponseDto>>> GetOrderLogisticAsync(Guid id) =>
        await dbContext.FindOrderAsync(id) is { } order
            ? ResponseData<List<GetShopOrderLogisticResponseDto>>.Success(await logistic.WaybillsAsync(dbContext, [order]))
            : ResponseData<List<GetShopOrderLogisticResponseDto>>.Fail(ShopOrderExtensions.OrderNotFound, 404);

    /// <summary>
    /// 售后单某条处理记录上的运单（退货或换货）轨迹
    /// </summary>
    public Task<ResponseData<GetShopOrderLogisticResponseDto>> GetAfterSaleOrderLogisticAsync(GetAfterSaleOrderLogisticRequestDto input) =>
        logistic.AfterSaleWaybillAsync(dbContext, input, null);
}
