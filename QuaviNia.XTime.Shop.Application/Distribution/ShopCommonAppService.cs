using QuaviNia.XTime.Shop.EntityFrameworkCore;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Shop;

/// <summary>
/// 商城公共：售后退款后回退推广佣金
/// </summary>
public class ShopCommonAppService(ShopDbContext dbContext) : ApplicationService, IShopCommonAppService
{
    public Task<ResponseData<string>> ShopDistributionOrderAfterSalesAsync(Guid shopTotalOrderId, string TradeNo) =>
        Task.FromResult(ResponseData<string>.Success(""));
}
