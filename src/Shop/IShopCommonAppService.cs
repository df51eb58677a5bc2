using System;
using System.Threading.Tasks;

namespace QuaviNia.XTime.Shop.Shop
{
    /// <summary>
    /// 商城公共
    /// </summary>
    public interface IShopCommonAppService: Volo.Abp.Application.Services.IApplicationService
    {
        /// <summary>
        /// 根据主单或者子单ID退款推广佣金
        /// </summary>
        /// <param name="shopTotalOrderId"></param>
        /// <returns></returns>
        Task<ResponseData<string>> ShopDistributionOrderAfterSalesAsync(Guid shopTotalOrderId,string TradeNo);

    }
}
