/*
 * Rolls back commissions after an after-sales refund. The trade number is first tried as an
 * after-sales order number on the given total order or sub-order, which narrows the rollback to
 * that one order line. Otherwise it is matched as the payment trade number of a total order that
 * has the given id or contains a sub-order with it. The count from RollBackCommissionsAsync is
 * returned as a string.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Distribution;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Order;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Shop;

/// <summary>
/// 商城公共：售后退款后回退推广佣金
/// </summary>
public class ShopCommonAppService(ShopDbContext dbContext) : ApplicationService, IShopCommonAppService
{
    /// <summary>
    /// 按总订单或子订单Id及其支付交易号找到订单，回退其（总订单则为全部子订单的）商品行佣金；
    /// 交易号为该订单售后单的退款单号（售后编号）时只回退该售后单的商品行；答回退的条数
    /// </summary>
    public async Task<ResponseData<string>> ShopDistributionOrderAfterSalesAsync(Guid shopTotalOrderId, string TradeNo)
    {
        // Matching either TotalOrderId or OrderId lets callers pass either kind of id.
        var afterSale = await dbContext.ShopAfterSalesOrders.FirstOrDefaultAsync(a => a.No == TradeNo && (a.TotalOrderId == shopTotalOrderId || a.OrderId == shopTotalOrderId));
        if (afterSale != null)
        {
            // No siteCode is passed, so the rollback is not limited to a site.
            return ResponseData<string>.Success((await dbContext.RollBackCommissionsAsync([afterSale.OrderGoodsId])).ToString());
        }

        var total = await dbContext.TotalOrders().FirstOrDefaultAsync(t => (t.Id == shopTotalOrderId || t.Orders.Any(o => o.Id == shopTotalOrderId)) && t.TradeNo == TradeNo);
        if (total == null)
        {
            return ResponseData<string>.Fail("订单不存在", 404);
        }

        // A total order id takes the lines of every sub-order, while a sub-order id takes only
        // that sub-order's lines. Example: for total T with O1 and O2, passing O2 rolls back only
        // O2's lines.
        var lines = total.Orders.Where(o => total.Id == shopTotalOrderId || o.Id == shopTotalOrderId).SelectMany(o => o.Goods).Select(g => g.Id);
        return ResponseData<string>.Success((await dbContext.RollBackCommissionsAsync(lines)).ToString());
    }
}
