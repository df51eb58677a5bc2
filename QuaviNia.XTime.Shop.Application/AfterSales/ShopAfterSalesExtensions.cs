/*
 * Holds the after-sale logic that the shop-side and admin after-sale services share. It has a
 * fixed reason table with checks on reason, count and goods status, refund amounts split by
 * quantity, status moves that also update the order line and sub-order, and the refund round trip
 * through the payment client. A refund starts in RequestRefundAsync, which only marks the
 * after-sale as refunding. The payment notice then reaches RefundNoticeAsync, which either
 * finishes the refund through RefundedAsync (stock, points, order closing, commission rollback) or
 * marks it failed so the merchant can try again. Reads go through AfterSales and ToDetailAsync,
 * which need the records, order line, sub-order and total order loaded together.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using QuaviNia.BaoFu.Payment;
using QuaviNia.BaoFu.Payment.Dtos;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Order.Dto.Admin;
using QuaviNia.XTime.Shop.Shop;
using QuaviNia.XTime.Shop.Shop.Dto.Logistic;
using QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder;
using Volo.Abp.Application.Dtos;
using static QuaviNia.XTime.Shop.Goods.ShopGoodsMapping;

namespace QuaviNia.XTime.Shop.Order;

/// <summary>
/// 售后单的读取、可选项、状态流转、退款与映射，商城端与后台的售后服务共用
/// </summary>
public static class ShopAfterSalesExtensions
{
    /// <summary>
    /// Shared not-found message; the admin service also returns it for missing after-sales and for
    /// unknown refund notices.
    /// </summary>
    public const string NotFound = "售后单不存在";

    /// <summary>
    /// 售后原因：合同层没有原因表，这里是商城自己的一张固定表（Id、原因、须上传凭证、须填写说明、适用的货物状态，空为全部）
    /// </summary>
    public static readonly (long Id, string Reason, bool Proof, bool Desc, AfterSaleGoodsStatus[] For)[] Reasons =
    [
        (1, "不想要了", false, false, []), (2, "拍错/多拍", false, false, []), (3, "未按约定时间发货", false, false, [AfterSaleGoodsStatus.NotShipped]),
        (4, "快递一直未送达", false, false, [AfterSaleGoodsStatus.NotReceived]), (5, "商品质量问题", true, true, [AfterSaleGoodsStatus.Received]),
        (6, "商品与描述不符", true, false, [AfterSaleGoodsStatus.Received]), (7, "少件/漏发", true, false, [AfterSaleGoodsStatus.Received]),
        (8, "其他", false, true, [])
    ];

    /// <summary>
    /// 适用于该货物状态的售后原因（商城售后与天猫分销退款共用）
    /// </summary>
    public static List<AfterSalesReasonResponseDto> ReasonsFor(AfterSaleGoodsStatus status) => Reasons.Where(r => r.For.Length == 0 || r.For.Contains(status))
        .Select(r => new AfterSalesReasonResponseDto { ReasonTextId = r.Id, Reason = r.Reason, ProofRequired = r.Proof, RefundDescRequired = r.Desc }).ToList();

    /// <summary>
    /// 所选原因须适用于该货物状态，须上传凭证、须填写说明的原因要有图片、说明；不符时答提示
    /// </summary>
    public static string? ReasonRefused(AfterSaleGoodsStatus status, long reasonId, List<string>? images, string? message) =>
        ReasonsFor(status).FirstOrDefault(r => r.ReasonTextId == reasonId) is not { } reason ? "售后原因不存在"
        : reason.ProofRequired && (images?.Count ?? 0) == 0 ? "该售后原因须上传凭证"
        : reason.RefundDescRequired && string.IsNullOrWhiteSpace(message) ? "该售后原因须填写说明" : null;

    /// <summary>
    /// 售后数量不超过购买数量减去已售后完成的数量；不符时答提示（商城售后与天猫分销退款共用）
    /// </summary>
    public static string? CountRefused(int count, int bought, int done) => count > bought - done ? "售后数量超过可售后的购买数量" : null;

    /// <summary>
    /// 子订单的售后状态取其商品行中按此顺序最靠前的
    /// </summary>
    private static readonly AfterSaleStatus[] Rank =
        [AfterSaleStatus.Applying, AfterSaleStatus.Processing, AfterSaleStatus.Finished, AfterSaleStatus.Rejected, AfterSaleStatus.Closed];

    /// <summary>
    /// 订单状态允许申请的货物状态：待发货只能仅退款（未发货）；待收货、待提货可仅退款（未收到货或已收到货），退货退款、换货须已收到货；
    /// 已完成为已收到货；其余状态（未支付、已关闭）不能售后
    /// </summary>
    public static AfterSaleGoodsStatus[] GoodsStatuses(OrderStatus status, AfterSaleType type) => status switch
    {
        OrderStatus.WaitDelivery => type == AfterSaleType.RefundOnly ? [AfterSaleGoodsStatus.NotShipped] : [],
        OrderStatus.WaitReceive or OrderStatus.WaitPickup when type == AfterSaleType.RefundOnly => [AfterSaleGoodsStatus.NotReceived, AfterSaleGoodsStatus.Received],
        OrderStatus.WaitReceive or OrderStatus.WaitPickup or OrderStatus.Finished => [AfterSaleGoodsStatus.Received],
        _ => []
    };

    /// <summary>
    /// 退款金额：商品行实付（已扣优惠券、营销、积分抵扣）按数量分摊；退到最后几件时为实付减去已退款的金额，退款之和等于实付
    /// </summary>
    public static async Task<decimal> RefundOfAsync(this ShopDbContext dbContext, ShopOrderGoods line, int count)
    {
        // Only after-sales of this line that are already marked refunded are summed; a line with
        // none gets (0, 0), so the first refund starts from nothing refunded.
        var (refunded, money) = (await dbContext.RefundsAsync(a => a.OrderGoodsId == line.Id)).GetValueOrDefault(line.Id);
        // Partial refunds are rounded to cents, and the refund that reaches the bought count takes
        // the remainder. With RealPayMoney 100 over 3 items, refunding 1 gives 33.33; refunding
        // the other 2 then hits 1 + 2 >= 3 and gives 100 - 33.33 = 66.67.
        return refunded + count >= line.Count ? line.RealPayMoney - money : Math.Round(line.RealPayMoney * count / line.Count, 2);
    }

    /// <summary>
    /// 已退款的售后单（按 filter）按商品行汇总的数量与退款金额（退款状态在内存中判断，含本次刚记为已退款的）
    /// </summary>
    public static async Task<Dictionary<Guid, (int Count, decimal Money)>> RefundsAsync(this ShopDbContext dbContext, Expression<Func<ShopAfterSalesOrder, bool>> filter) =>
        (await dbContext.ShopAfterSalesOrders.Where(filter).ToListAsync()).Where(x => x.RefundStatus == RefundStatus.Refunded)
            .GroupBy(x => x.OrderGoodsId).ToDictionary(x => x.Key, x => (x.Sum(y => y.AfterSalesCount), x.Sum(y => y.RefundMoney)));

    /// <summary>
    /// 售后单连同处理记录及其订单商品行（连同子订单的全部商品行与总订单）
    /// </summary>
    public static async Task<(ShopAfterSalesOrder? AfterSale, ShopOrderGoods Line)> FindAfterSaleAsync(this ShopDbContext dbContext,
        Expression<Func<ShopAfterSalesOrder, bool>> filter)
    {
        // Records are loaded with the after-sale because Move appends to them and the detail and
        // waybill lookups read them.
        var a = await dbContext.ShopAfterSalesOrders.Include(x => x.Records).FirstOrDefaultAsync(filter);
        // When nothing matches, the line comes back as null under a non-null type, so callers must
        // test the after-sale first. Otherwise the line is taken from the loaded order, whose
        // other lines Move needs for the sub-order status.
        return a == null ? (null, null!) : (a, (await dbContext.FindOrderAsync(a.OrderId))!.Goods.First(g => g.Id == a.OrderGoodsId));
    }

    /// <summary>
    /// 改售后状态并记一条处理记录；商品行的售后状态与售后单Id、子订单的售后状态随之
    /// </summary>
    public static void Move(this ShopAfterSalesOrder a, ShopOrderGoods line, AfterSaleStatus to, OperatorType by, string? message, string system,
        Guid? logisticsId = null, string? logisticsNo = null)
    {
        // One timestamp serves both the close or finish time and the new record, so the two match
        // exactly.
        var now = DateTime.Now;
        a.AfterSaleStatus = to;
        // Rejected counts as an end state here, so both Closed and Rejected stamp CloseTime.
        if (to is AfterSaleStatus.Closed or AfterSaleStatus.Rejected) a.CloseTime = now;
        if (to == AfterSaleStatus.Finished) a.FinishTime = now;
        // The message goes into the user or merchant column depending on who acted, and a system
        // move keeps only the system text. A blank waybill number is stored as null, which the
        // waybill lookup relies on to skip records without one.
        a.Records.Add(new ShopAfterSalesOrderRecord
        {
            AfterSalesOrderId = a.Id, AfterSaleStatus = to, UserMessage = by == OperatorType.User ? message : null, BusinessMessage = by == OperatorType.Merchant ? message : null,
            SystemMessage = system, LogisticsId = logisticsId, LogisticsNo = string.IsNullOrWhiteSpace(logisticsNo) ? null : logisticsNo, OperatorType = by, CreationTime = now
        });
        (line.AfterSaleStatus, line.AfterSalesOrderId) = (to, a.Id);
        // After the line takes the new status and after-sale id, the sub-order status is
        // recomputed over all its lines by Rank order. For example, one line Finished and another
        // Applying gives Applying. If no line holds a ranked status, FirstOrDefault yields the
        // enum's default value.
        line.Order.AfterSaleStatus = Rank.FirstOrDefault(s => line.Order.Goods.Any(g => g.AfterSaleStatus == s));
    }

    /// <summary>
    /// 向宝付申请退款（原交易为总订单的支付交易，退款单号为售后编号，金额为售后单的退款金额，结果通知到后台的退款回调）：
    /// 退款状态转退款中，退款成功只由退款回调写入。调用方负责 SaveChangesAsync
    /// </summary>
    public static async Task RequestRefundAsync(this BaoFuPaymentClient client, ShopAfterSalesOrder a, ShopOrderGoods line, string? message,
        RealTimeIndependentAccountRefundApplyRequestDto? request = null)
    {
        // A caller may pass a prepared request to add fields; the trade numbers, amount and notify
        // address are overwritten below in every case.
        request ??= new RealTimeIndependentAccountRefundApplyRequestDto();
        (request.OriginalTradeNo, request.RefundTradeNo, request.RefundAmount, request.NotifyUrl) =
            (line.Order.TotalOrder.TradeNo, a.No, a.RefundMoney, $"/api/shop/shop-after-sales-orders-admin/refund-callback-function?appId={a.Id}");
        // The after-sale's reason is used only when the caller left the reason empty.
        request.RefundReason ??= a.AfterSaleReason;
        // The provider's trade number is stored once the apply call returns; if the call throws,
        // nothing on the after-sale has changed yet.
        a.RefundTradeNo = (await client.RealTimeIndependentAccountRefundApplyAsync(request)).TradeNo;
        // Refunding makes the admin ChangeAsync refuse rejection and another refund until a notice
        // arrives, and it is the only state RefundNoticeAsync acts on.
        a.RefundStatus = RefundStatus.Refunding;
        // The after-sale stays Processing here; only the success notice moves it to Finished.
        a.Move(line, AfterSaleStatus.Processing, OperatorType.Merchant, message, "已向宝付申请退款，等待退款结果");
    }

    /// <summary>
    /// 退款成功（退款回调）：售后完成；货物未发出或已退回商家且库存已扣时退回库存，按数量退回本行所用积分（退到最后几件时退回余下的）；
    /// 子订单的商品行全部退款后子订单记为已退款并如订单关闭一样关闭（总订单全部关闭时退回优惠券），全部子订单已退款时总订单记为已退款。
    /// 保存后把订单与本退款单号（售后编号）交给推广佣金回退
    /// </summary>
    public static async Task RefundedAsync(this ShopDbContext dbContext, ShopAfterSalesOrder a, ShopOrderGoods line, IShopCommonAppService common)
    {
        // This must be set before RefundsAsync below, which checks refund status in memory on the
        // tracked entities, so this after-sale's count is included there.
        a.RefundStatus = RefundStatus.Refunded;
        a.Move(line, AfterSaleStatus.Finished, OperatorType.System, null, "退款成功");
        // The total order holds the user, site and sibling sub-orders that the steps below work
        // on.
        var total = line.Order.TotalOrder;
        // Goods still with the buyer are not restocked. Stock comes back only if it was deducted
        // and the goods either never left or have reached the seller again.
        if (line.IsStockReduced && a.AfterSaleGoodsStatus is AfterSaleGoodsStatus.NotShipped or AfterSaleGoodsStatus.SellerReceived)
        {
            // Passes this line's SKU with the after-sale's count as the stock change.
            await dbContext.ChangeSkuStockAsync<bool>([(line.SkuId, a.AfterSalesCount)]);
        }

        // Gets refunded counts for every line of the whole total order; these are needed both for
        // this line's points and for deciding which sub-orders are fully refunded.
        var refunded = await dbContext.RefundsAsync(x => x.TotalOrderId == total.Id);
        // This line is always in the result because this after-sale was marked refunded above; n
        // is the line's refunded count including this refund.
        var n = refunded[line.Id].Count;
        // The points returned are the line's cumulative share after this refund minus the share
        // before it, so the returns add up to UsedPoints once every item is refunded. With whole
        // numbers, 10 points on 3 items refunded 1 then 2 gives 3, then 10 - 3 = 7.
        var points = line.UsedPoints * n / line.Count - line.UsedPoints * (n - a.AfterSalesCount) / line.Count;
        // No points call is made when the difference is zero, as for a line bought without points.
        if (points > 0) await dbContext.AddUserPointsAsync(total.UserId, total.SiteCode, points, PointSource.Shopping, $"售后单{a.No}退款，退还积分");
        // A sub-order qualifies once each of its lines has a refunded count at least equal to its
        // bought count. Lines never refunded count as 0, and sub-orders already marked refunded
        // are skipped so they are not closed twice.
        foreach (var o in total.Orders.Where(o => o.PaymentStatus != PaymentStatus.Refunded && o.Goods.All(g => refunded.GetValueOrDefault(g.Id).Count >= g.Count)))
        {
            o.PaymentStatus = PaymentStatus.Refunded;
            o.Goods.ForEach(g => g.IsStockReduced = false); // 库存已随各次退款退回（或货物留在买家处），关闭后不再退回
            await dbContext.MoveOrderAsync(o, OrderStatus.Closed, false, true);
        }

        // This is checked after the loop so that sub-orders refunded by this very notice count.
        if (total.Orders.All(o => o.PaymentStatus == PaymentStatus.Refunded)) total.PaymentStatus = PaymentStatus.Refunded;

        // One save covers the after-sale, its record, the line, the sub-orders and the total order
        // changed above.
        await dbContext.SaveChangesAsync();
        // Commission rollback runs only after the save. It gets the total order id and the
        // after-sale number that served as the refund trade number.
        await common.ShopDistributionOrderAfterSalesAsync(total.Id, a.No);
    }

    /// <summary>
    /// 宝付退款通知（商城端的分账退款通知与后台的退款回调共用）：按 filter 找到售后单；退款中的记为退款成功，或（succeeded 为假时）退款失败、
    /// 商家可再次退款。答售后单（未知时为 null）及是否处理了（不在退款中即重复通知，不做改动）
    /// </summary>
    public static async Task<(ShopAfterSalesOrder? AfterSale, bool Handled)> RefundNoticeAsync(this ShopDbContext dbContext,
        Expression<Func<ShopAfterSalesOrder, bool>> filter, bool succeeded, string? error, IShopCommonAppService common)
    {
        // The after-sale and its line are loaded together because both the success and failure
        // paths call Move.
        var (a, line) = await dbContext.FindAfterSaleAsync(filter);
        // This covers an unknown after-sale (a is null, so the comparison is true) and repeated
        // notices for one that is no longer refunding; both return unhandled with no change.
        if (a?.RefundStatus != RefundStatus.Refunding) return (a, false);
        if (succeeded) await dbContext.RefundedAsync(a, line, common);
        else
        {
            // Failed lifts the refunding block, so the admin Processing-to-Finished action can
            // request the refund again.
            a.RefundStatus = RefundStatus.Failed;
            // The after-sale stays Processing and the error text goes into a system record.
            a.Move(line, AfterSaleStatus.Processing, OperatorType.System, null, $"退款失败：{error}");
            // The save happens here because the success path saves inside RefundedAsync.
            await dbContext.SaveChangesAsync();
        }

        return (a, true);
    }

    /// <summary>
    /// Saves pending changes and answers the plain success result that ends each admin status
    /// action.
    /// </summary>
    public static async Task<ResponseData<AfterSaleStatusChangeResponseDto>> SavedAsync(this ShopDbContext dbContext)
    {
        await dbContext.SaveChangesAsync();
        return ResponseData<AfterSaleStatusChangeResponseDto>.Success(new AfterSaleStatusChangeResponseDto { Result = true });
    }

    /// <summary>
    /// 售后单分页：列表状态处理中为申请中与处理中，已关闭为关闭与驳回；userId 非空时只列其售后单
    /// </summary>
    public static async Task<ResponseData<PagedResultDto<AfterSalesOrderPageResponseDto>>> AfterSalesPageAsync(this ShopDbContext dbContext,
        AfterSalesOrderPageRequestDto input, Guid? userId)
    {
        // List tabs map to stored statuses; any other tab value lists every status.
        AfterSaleStatus[] statuses = input.AfterSaleOrderListStatus switch
        {
            AfterSaleOrderListStatus.Processing => [AfterSaleStatus.Applying, AfterSaleStatus.Processing],
            AfterSaleOrderListStatus.Finished => [AfterSaleStatus.Finished],
            AfterSaleOrderListStatus.Closed => [AfterSaleStatus.Closed, AfterSaleStatus.Rejected],
            _ => System.Enum.GetValues<AfterSaleStatus>()
        };
        // A null userId is the admin view, with no owner filter.
        var query = dbContext.AfterSales().Where(a => a.SiteCode == input.SiteCode && a.ChannelCode == input.ChannelCode && (userId == null || a.UserId == userId)
            && statuses.Contains(a.AfterSaleStatus));
        // Sorted newest first; PageAsync applies the request's paging.
        var page = await query.OrderByDescending(a => a.CreationTime).PageAsync(input);
        var items = new List<AfterSalesOrderPageResponseDto>();
        // Each row is built from the full detail, one after-sale at a time, so each item on a page
        // adds its own queries for carrier names and address.
        foreach (var a in page.Items) items.Add(Copy<AfterSalesOrderPageResponseDto>(await dbContext.ToDetailAsync(a)));
        return ResponseData<PagedResultDto<AfterSalesOrderPageResponseDto>>.Success(new PagedResultDto<AfterSalesOrderPageResponseDto>(page.TotalCount, items));
    }

    /// <summary>
    /// Another user's after-sale gets the same 404 as a missing one.
    /// </summary>
    public static async Task<ResponseData<AfterSalesOrderResponseDto>> AfterSaleDetailAsync(this ShopDbContext dbContext, Guid id, Guid? userId) =>
        await dbContext.AfterSales().FirstOrDefaultAsync(a => a.Id == id && (userId == null || a.UserId == userId)) is { } a
            ? ResponseData<AfterSalesOrderResponseDto>.Success(await dbContext.ToDetailAsync(a))
            : ResponseData<AfterSalesOrderResponseDto>.Fail(NotFound, 404);

    /// <summary>
    /// 售后单某条处理记录上的运单（退货或换货）轨迹，查法同子订单的运单（附总订单的收货人手机号）；userId 非空时须是其售后单
    /// </summary>
    public static async Task<ResponseData<GetShopOrderLogisticResponseDto>> AfterSaleWaybillAsync(this IShopOrderLogisticAppService logistic, ShopDbContext dbContext,
        GetAfterSaleOrderLogisticRequestDto input, Guid? userId)
    {
        // The owner check is part of the lookup, so an after-sale belonging to someone else is
        // treated as missing.
        var (a, line) = await dbContext.FindAfterSaleAsync(x => x.Id == input.AfterSaleOrderId && (userId == null || x.UserId == userId));
        // Only a record of this after-sale that carries a waybill number qualifies; a missing
        // after-sale also makes the pattern fail.
        if (a?.Records.FirstOrDefault(r => r.Id == input.AfterSaleOrderRecordId && r.LogisticsNo != null) is not { } record)
        {
            return ResponseData<GetShopOrderLogisticResponseDto>.Fail("售后运单不存在", 404);
        }

        // A throwaway order, never added to the context, lets the sub-order waybill lookup be
        // reused with the total order's receiver mobile and the record's carrier and number.
        var order = new ShopOrder
        {
            TotalOrder = new ShopTotalOrder { ReceiveMobile = line.Order.TotalOrder.ReceiveMobile },
            Logistics = [new ShopOrderLogistics { LogisticsId = record.LogisticsId, LogisticsNo = record.LogisticsNo! }]
        };
        // One order in gives one result, taken at index 0.
        return ResponseData<GetShopOrderLogisticResponseDto>.Success((await logistic.WaybillsAsync(dbContext, [order]))[0]);
    }

    /// <summary>
    /// These includes are what ToDetailAsync reads: the records, and the order line with its
    /// sub-order and total order for the fallback address.
    /// </summary>
    private static IQueryable<ShopAfterSalesOrder> AfterSales(this ShopDbContext dbContext) =>
        dbContext.ShopAfterSalesOrders.Include(a => a.Records).Include(a => a.OrderGoods).ThenInclude(g => g.Order).ThenInclude(o => o.TotalOrder);

    /// <summary>
    /// 详情：换货收货地址为所选地址簿的地址，未选时为订单的收货地址；运单的物流名称取自物流公司表
    /// </summary>
    private static async Task<AfterSalesOrderResponseDto> ToDetailAsync(this ShopDbContext dbContext, ShopAfterSalesOrder a)
    {
        // Carrier names for all records come from one query; records without a carrier add a null
        // id that matches no company.
        var ids = a.Records.Select(r => r.LogisticsId).ToList();
        var companies = await dbContext.ShopLogisticsCompanies.Where(c => ids.Contains(c.Id)).ToDictionaryAsync(c => c.Id, c => c.Name);
        var address = a.UserAddressesId is { } addressId ? await dbContext.UserAddresses.FindAsync(addressId) : null;
        var g = a.OrderGoods;
        // Missing finish or close times become the DateTime default, and records are listed oldest
        // first. A record without a carrier gets Guid.Empty and a null carrier name.
        return new AfterSalesOrderResponseDto
        {
            Id = a.Id, No = a.No, AfterSaleStatus = a.AfterSaleStatus, RefundStatus = a.RefundStatus, AfterSaleType = a.AfterSaleType,
            AfterSaleGoodsStatus = a.AfterSaleGoodsStatus, AfterSaleReason = a.AfterSaleReason, Message = a.Message!, Images = a.Images,
            AfterSalesCount = a.AfterSalesCount, RefundMoney = a.RefundMoney, FinishTime = a.FinishTime ?? default, CloseTime = a.CloseTime ?? default,
            CreateTime = a.CreationTime, UserAfterSaleOrderAddress = address != null ? Copy<ShopOrderAddress>(address) : g.Order.TotalOrder.ToAddress(),
            AfterSalesOrderGood = new AfterSalesOrderGood
            {
                GoodsId = g.GoodsId, GoodsName = g.GoodsName, SkuId = g.SkuId, SkuName = g.SkuName!, Title = g.Title!, SkuThumb = g.SkuThumb!,
                Specifications = g.Specifications!, Type = g.Type, IsGift = g.IsGift
            },
            AfterSalesOrderRecords = a.Records.OrderBy(r => r.CreationTime).Select(r => new AfterSalesOrderRecords
            {
                Id = r.Id, AfterSaleStatus = r.AfterSaleStatus, UserMessage = r.UserMessage!, BusinessMessage = r.BusinessMessage!, SystemMessage = r.SystemMessage!,
                LogisticsId = r.LogisticsId ?? Guid.Empty, LogisticsName = companies.GetValueOrDefault(r.LogisticsId ?? Guid.Empty)!, LogisticsNo = r.LogisticsNo!,
                OperatorType = r.OperatorType, CreateTime = r.CreationTime
            }).ToList()
        };
    }
}
