/*
 * Admin after-sale service. The list and detail reuse the shared extensions with no owner filter.
 * Every status action goes through ChangeAsync, which loads the after-sale with its order line,
 * picks the one allowed move from the current status and the target, and saves. Refunds only start
 * here; the payment notice comes back through RefundCallbackFunctionAsync and the shared notice
 * handling completes it.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.BaoFu.Payment;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Order.Dto.Admin;
using QuaviNia.XTime.Shop.Shop;
using QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using static QuaviNia.XTime.Shop.Order.ShopAfterSalesExtensions;

namespace QuaviNia.XTime.Shop.Order;

/// <summary>
/// 售后单（后台）：列表与详情，同意、驳回、确认收到退货、退款（宝付，结果由退款回调写入）或换货完成，退款回调，退款订单交给推广佣金回退
/// </summary>
public class ShopAfterSalesOrdersAdminAppService(ShopDbContext dbContext, BaoFuPaymentClient baoFu, IShopCommonAppService common)
    : ApplicationService, IShopAfterSalesOrdersAdminAppService
{
    /// <summary>
    /// With a null user id, the admin sees after-sales of every user on the site and channel.
    /// </summary>
    public Task<ResponseData<PagedResultDto<AfterSalesOrderPageResponseDto>>> GetAfterSalesOrderPageAsync(AfterSalesOrderPageRequestDto input) =>
        dbContext.AfterSalesPageAsync(input, null);

    /// <summary>
    /// Detail with no owner restriction.
    /// </summary>
    public Task<ResponseData<AfterSalesOrderResponseDto>> GetAfterSalesOrdersAsync(Guid id) => dbContext.AfterSaleDetailAsync(id, null);

    /// <summary>
    /// 按售后状态处理：处理中为同意申请（申请中时）或确认收到退货（买家已寄回时）；驳回（未在退款中）；
    /// 完成为退款（仅退款，或退货退款已确认收货：向宝付申请，退款回调后完成）或换货完成（已确认收货，可附发出的运单）
    /// </summary>
    public Task<ResponseData<AfterSaleStatusChangeResponseDto>> AfterSaleStatusChangeAsync(Guid id, AfterSaleStatusChangeRequestDto input) =>
        ChangeAsync(id, input.AfterSaleStatus, input.Message, input.LogisticsId, input.LogisticsNo);

    /// <summary>
    /// 按子订单售后状态处理（不带运单）：售后中同上“处理中”，售后完成同上“完成”，售后关闭为驳回
    /// </summary>
    public Task<ResponseData<AfterSaleStatusChangeResponseDto>> AfterSaleStatusChangeAsync(Guid id, OrderAfterSaleStatusChangeRequestDto input) =>
        ChangeAsync(id, input.OrderAfterSaleStatus switch
        {
            OrderAfterSaleStatus.Processing => AfterSaleStatus.Processing,
            OrderAfterSaleStatus.Finished => AfterSaleStatus.Finished,
            OrderAfterSaleStatus.Closed => AfterSaleStatus.Rejected,
            _ => AfterSaleStatus.None
        }, input.Message);

    /// <summary>
    /// 宝付退款通知（appId 为申请退款时通知地址所带的售后单Id）：退款中的售后单记为退款成功；重复或未知的通知不做改动
    /// </summary>
    public async Task<RefundCallbackResponseDto> RefundCallbackFunctionAsync(Guid appId)
    {
        // This callback always passes success, so a failed refund is never recorded through this
        // path.
        var (a, handled) = await dbContext.RefundNoticeAsync(x => x.Id == appId, true, null, common);
        // Repeated notices also answer SUCCESS, only with a different message; FAIL is returned
        // only for an unknown id.
        return a == null ? new RefundCallbackResponseDto { code = "FAIL", message = NotFound }
            : new RefundCallbackResponseDto { code = "SUCCESS", message = handled ? "OK" : "已处理" };
    }

    /// <summary>
    /// 把订单（总订单或子订单Id）已退款的售后单逐个交给推广佣金回退（总订单Id、退款单号即售后编号）；没有已退款的售后单时拒绝
    /// </summary>
    public async Task<ResponseData<string>> ShopDistributionOrderAfterSalesAsync(Guid orderId)
    {
        // The id may belong to a total order or a sub-order, so both columns are matched.
        var refunded = await dbContext.ShopAfterSalesOrders
            .Where(a => (a.TotalOrderId == orderId || a.OrderId == orderId) && a.RefundStatus == RefundStatus.Refunded).ToListAsync();
        if (refunded.Count == 0) return ResponseData<string>.Fail("订单没有已退款的售后单", 404);
        foreach (var a in refunded)
        {
            // Stops at the first rollback that does not answer 200 and returns that result;
            // rollbacks already sent for earlier after-sales stay done.
            if (await common.ShopDistributionOrderAfterSalesAsync(a.TotalOrderId, a.No) is { Code: not 200 } fail) return fail;
        }

        // On success, the data is the after-sale numbers joined with commas.
        return ResponseData<string>.Success(string.Join(",", refunded.Select(a => a.No)));
    }

    private async Task<ResponseData<AfterSaleStatusChangeResponseDto>> ChangeAsync(Guid id, AfterSaleStatus to, string? message, Guid? logisticsId = null, string? logisticsNo = null)
    {
        var (a, line) = await dbContext.FindAfterSaleAsync(x => x.Id == id);
        if (a == null) return ResponseData<AfterSaleStatusChangeResponseDto>.Fail(NotFound, 404);
        // A refund in progress blocks rejection, another refund and the exchange finish.
        var free = a.RefundStatus != RefundStatus.Refunding;
        // The goods count as back when nothing had to be returned (refund only) or the merchant
        // has confirmed receipt.
        var goodsBack = a.AfterSaleType == AfterSaleType.RefundOnly || a.AfterSaleGoodsStatus == AfterSaleGoodsStatus.SellerReceived;
        // Cases are tried in order. The exchange case must stay ahead of the refund case, since
        // both match Processing to Finished and the refund case does not check the type.
        switch (a.AfterSaleStatus, to)
        {
            case (AfterSaleStatus.Applying, AfterSaleStatus.Processing):
                a.Move(line, to, OperatorType.Merchant, message, "商家同意售后");
                break;
            // This applies only after the buyer has sent the goods back; marking them received by
            // the seller makes goodsBack true for the finish step.
            case (AfterSaleStatus.Processing, AfterSaleStatus.Processing) when a.AfterSaleGoodsStatus == AfterSaleGoodsStatus.Returned:
                a.AfterSaleGoodsStatus = AfterSaleGoodsStatus.SellerReceived;
                a.Move(line, to, OperatorType.Merchant, message, "商家确认收到退货");
                break;
            case (AfterSaleStatus.Applying or AfterSaleStatus.Processing, AfterSaleStatus.Rejected) when free:
                a.Move(line, to, OperatorType.Merchant, message, "商家驳回售后");
                break;
            case (AfterSaleStatus.Processing, AfterSaleStatus.Finished) when free && goodsBack && a.AfterSaleType == AfterSaleType.Exchange:
                a.Move(line, to, OperatorType.Merchant, message, "商家已发出换货", logisticsId, logisticsNo);
                break;
            case (AfterSaleStatus.Processing, AfterSaleStatus.Finished) when free && goodsBack:
                // The refund request leaves the after-sale Processing and refunding; the save
                // below stores that together with the provider's trade number.
                await baoFu.RequestRefundAsync(a, line, message);
                break;
            default:
                // Any other pair is refused with nothing saved, including the None target that
                // comes from an unmapped order status.
                return ResponseData<AfterSaleStatusChangeResponseDto>.Fail("售后单当前状态不允许此操作");
        }

        return await dbContext.SavedAsync();
    }
}
