/*
 * Lets a buyer or staff member open and follow an after-sale request for one order line. It lists
 * the types, goods states and reasons that the order's status allows, prices the refund for a
 * chosen quantity, creates the record, lets the buyer cancel or enter a return waybill, and
 * applies BaoFu split-refund notices. Every per-line entry point first calls LineAsync, which
 * loads the line with its sub-order and total order or returns a ready failure. GoodsStatuses,
 * imported statically, decides which type and goods-status pairs each order status permits, and
 * the listing, reason and creation checks all reuse it.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.BaoFu.Payment;
using QuaviNia.BaoFu.Payment.Dtos;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Order;
using QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using static QuaviNia.XTime.Shop.Order.ShopAfterSalesExtensions;

namespace QuaviNia.XTime.Shop.Shop;

/// <summary>
/// 商城端售后：按订单状态给出可选的售后类型、货物状态与原因，计算退款金额，新建售后（买家或客服代建），列表与详情，
/// 取消售后与填写退货运单，宝付分账退款回调
/// </summary>
public class ShopAfterSalesOrdersAppService(ShopDbContext dbContext, BaoFuPaymentClient baoFu, IShopCommonAppService common)
    : ApplicationService, IShopAfterSalesOrdersAppService
{
    private const string SignIn = "请先登录";
    private const string NotAllowed = "订单当前状态不能申请该售后";

    /// <summary>
    /// Its keys also serve as the full set of types that LineAsync and GetAfterSaleTypeAsync test,
    /// so a type added here is offered wherever GoodsStatuses permits it.
    /// </summary>
    private static readonly Dictionary<AfterSaleType, string> TypeNames =
        new() { [AfterSaleType.RefundOnly] = "仅退款", [AfterSaleType.ReturnAndRefund] = "退货退款", [AfterSaleType.Exchange] = "换货" };

    /// <summary>
    /// GetAfterSaleGoodsStatusAsync indexes this by every status that GoodsStatuses returns, so a
    /// returned status without an entry here throws KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<AfterSaleGoodsStatus, string> GoodsNames = new()
    {
        [AfterSaleGoodsStatus.NotShipped] = "未发货", [AfterSaleGoodsStatus.NotReceived] = "未收到货", [AfterSaleGoodsStatus.Received] = "已收到货"
    };

    /// <summary>
    /// This is the buyer path: shopper is true, so the caller must be signed in and own the order,
    /// and no refund is requested at creation.
    /// </summary>
    public Task<ResponseData<CreateShopAfterSalesOrderResponseDto>> CreateShopAfterSalesOrderAsync(CreateShopAfterSalesOrderRequestDto input) =>
        CreateAsync(input, true, null);

    public async Task<ResponseData<OrderGoodRefundMoneyResponseDto>> OrderGoodRefundMoneyAsync(OrderGoodRefundMoneyRequestDto input)
    {
        var (line, fail) = await LineAsync<OrderGoodRefundMoneyResponseDto>(input.OrderGoodsId, true, input.SkuCount);
        // A line that passes the checks but belongs to another order or SKU than the request names
        // gets the same 404 as a missing line.
        if (fail == null && (line!.OrderId != input.OrderId || line.SkuId != input.SkuId)) fail = ResponseData<OrderGoodRefundMoneyResponseDto>.Fail(LineNotFound, 404);
        return fail ?? ResponseData<OrderGoodRefundMoneyResponseDto>.Success(new OrderGoodRefundMoneyResponseDto { RefundMoney = await dbContext.RefundOfAsync(line!, input.SkuCount) });
    }

    /// <summary>
    /// The list and the detail are both scoped to the signed-in user, and an anonymous caller gets
    /// 401 before any query runs.
    /// </summary>
    public async Task<ResponseData<PagedResultDto<AfterSalesOrderPageResponseDto>>> GetAfterSalesOrderPageAsync(AfterSalesOrderPageRequestDto input) =>
        CurrentUser.Id is { } userId ? await dbContext.AfterSalesPageAsync(input, userId) : ResponseData<PagedResultDto<AfterSalesOrderPageResponseDto>>.Fail(SignIn, 401);

    public async Task<ResponseData<AfterSalesOrderResponseDto>> GetAfterSalesOrdersAsync(Guid id) =>
        CurrentUser.Id is { } userId ? await dbContext.AfterSaleDetailAsync(id, userId) : ResponseData<AfterSalesOrderResponseDto>.Fail(SignIn, 401);

    /// <summary>
    /// 买家取消售后（申请中或处理中、不在退款中）；或在商家同意退货退款、换货后填写退货运单（货物转已寄回）
    /// </summary>
    public async Task<ResponseData<AfterSaleStatusChangeResponseDto>> AfterSaleStatusChangeAsync(Guid id, AfterSaleStatusChangeRequestDto input)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<AfterSaleStatusChangeResponseDto>.Fail(SignIn, 401);
        var (a, line) = await dbContext.FindAfterSaleAsync(x => x.Id == id && x.UserId == userId);
        if (a == null) return ResponseData<AfterSaleStatusChangeResponseDto>.Fail(NotFound, 404);
        // A refund already in flight blocks cancelling, so a close cannot cut across a pending
        // BaoFu refund.
        var open = a.AfterSaleStatus is AfterSaleStatus.Applying or AfterSaleStatus.Processing && a.RefundStatus != RefundStatus.Refunding;
        // A close is only accepted for an open after-sale. Any other target status, or an open
        // after-sale with a close request that fails the check, falls through to the branches
        // below.
        if (input.AfterSaleStatus == AfterSaleStatus.Closed && open) a.Move(line, AfterSaleStatus.Closed, OperatorType.User, input.Message, "买家取消售后");
        else if (input.AfterSaleStatus == AfterSaleStatus.Processing && a.AfterSaleStatus == AfterSaleStatus.Processing && a.AfterSaleType != AfterSaleType.RefundOnly
                 && a.AfterSaleGoodsStatus == AfterSaleGoodsStatus.Received && !string.IsNullOrWhiteSpace(input.LogisticsNo))
        {
            // The goods status moves from Received to Returned, so a second waybill for the same
            // after-sale no longer matches the branch condition and fails.
            a.AfterSaleGoodsStatus = AfterSaleGoodsStatus.Returned;
            a.Move(line, AfterSaleStatus.Processing, OperatorType.User, input.Message, "买家已寄回商品", input.LogisticsId, input.LogisticsNo);
        }
        else return ResponseData<AfterSaleStatusChangeResponseDto>.Fail("售后单当前状态不允许此操作");

        // SavedAsync both persists the changes and builds the response.
        return await dbContext.SavedAsync();
    }

    public async Task<ResponseData<AfterSaleTypeResponseDto>> GetAfterSaleTypeAsync(AfterSaleTypeRequestDto input)
    {
        var (line, fail) = await LineAsync<AfterSaleTypeResponseDto>(input.OrderGoodsId, true);
        // LineAsync has already rejected order statuses that allow no type at all, so a successful
        // answer always lists at least one type.
        return fail ?? ResponseData<AfterSaleTypeResponseDto>.Success(new AfterSaleTypeResponseDto
        {
            AfterSaleType = TypeNames.Where(t => GoodsStatuses(line!.Order.Status, t.Key).Length > 0)
                .Select(t => new AfterSaleTypeDto { AfterSaleType = t.Key, AfterSaleTypeDesc = t.Value }).ToList()
        });
    }

    public async Task<ResponseData<List<AfterSaleGoodsStatusResponseDto>>> GetAfterSaleGoodsStatusAsync(AfterSaleGoodsStatusRequestDto input)
    {
        var (line, fail) = await LineAsync<List<AfterSaleGoodsStatusResponseDto>>(input.OrderGoodsId, true);
        // This is computed before the failure check. A null line yields an empty array instead of
        // a dereference, and fail still takes precedence on the next line.
        AfterSaleGoodsStatus[] statuses = line == null ? [] : GoodsStatuses(line.Order.Status, input.AfterSaleType);
        return fail ?? (statuses.Length == 0 ? ResponseData<List<AfterSaleGoodsStatusResponseDto>>.Fail(NotAllowed)
            : ResponseData<List<AfterSaleGoodsStatusResponseDto>>.Success(statuses
                .Select(s => new AfterSaleGoodsStatusResponseDto { AfterSaleGoodsStatus = s, AfterSaleGoodsStatusDesc = GoodsNames[s] }).ToList()));
    }

    public async Task<ResponseData<List<AfterSalesReasonResponseDto>>> GetAfterSalesReasonAsync(AfterSalesReasonRequestDto input)
    {
        var (line, fail) = await LineAsync<List<AfterSalesReasonResponseDto>>(input.OrderGoodsId, true);
        // The requested goods status must be valid for the type under the order's current status.
        // The reasons themselves depend only on the goods status.
        return fail ?? (!GoodsStatuses(line!.Order.Status, input.AfterSaleType).Contains(input.AfterSaleGoodsStatus)
            ? ResponseData<List<AfterSalesReasonResponseDto>>.Fail(NotAllowed)
            : ResponseData<List<AfterSalesReasonResponseDto>>.Success(ReasonsFor(input.AfterSaleGoodsStatus)));
    }

    /// <summary>
    /// 客服代买家新建售后（不要求登录用户是买家）；附退款申请时即同意售后并向宝付申请退款（换货除外），退款原因取自申请，未给时为售后原因
    /// </summary>
    public Task<ResponseData<CreateShopAfterSalesOrderResponseDto>> ShopCreateAfterSalesOrderAsync(ShopCreateAfterSalesOrderRequestDto input) =>
        CreateAsync(input.AfterSalesOrderRequestDto, false, input.RefundApplyRequest);

    /// <summary>
    /// 宝付分账退款通知：按退款单号（售后编号）找到售后单；退款中的记为退款成功，或（状态不是 SUCCESS 时）退款失败、商家可再次退款；
    /// 不在退款中（重复通知）答 Result false、不做改动，未知的答 404
    /// </summary>
    public async Task<ResponseData<AfterSaleOrderPaySplitRefundCallBackResponseDto>> AfterSaleOrderPaySplitRefundCallBackAsync(AfterSaleOrderPaySplitRefundCallBackRequestDto input)
    {
        // Every state other than BaoFuState.Success is handled as a failed refund.
        var succeeded = input.RefundStatus == BaoFuState.Success;
        // RefundNoticeAsync returns the matching after-sale, or null when no after-sale number
        // matches, and whether this notice changed it.
        var (a, handled) = await dbContext.RefundNoticeAsync(x => x.No == input.RefundOrderId, succeeded, input.ErrorMsg, common);
        return a == null ? ResponseData<AfterSaleOrderPaySplitRefundCallBackResponseDto>.Fail("退款单不存在", 404)
            : ResponseData<AfterSaleOrderPaySplitRefundCallBackResponseDto>.Success(new AfterSaleOrderPaySplitRefundCallBackResponseDto
            {
                UserId = a.UserId, AfterSaleOrderId = a.Id, Result = handled && succeeded
            });
    }

    private const string LineNotFound = "订单商品不存在";

    /// <summary>
    /// 可申请售后的商品行（连同子订单、总订单）：shopper 时须是登录用户的订单；订单状态须允许售后，商品行不在售后中（申请中、处理中），
    /// 数量（至少 1）不超过购买数量减去已售后完成的数量
    /// </summary>
    private async Task<(ShopOrderGoods? Line, ResponseData<T>? Fail)> LineAsync<T>(Guid orderGoodsId, bool shopper, int count = 1)
    {
        // An anonymous shopper is rejected before any database work.
        if (shopper && CurrentUser.Id == null) return (null, ResponseData<T>.Fail(SignIn, 401));
        // An unknown line id leaves orderId as Guid.Empty.
        var orderId = await dbContext.ShopOrderGoods.Where(g => g.Id == orderGoodsId).Select(g => g.OrderId).FirstOrDefaultAsync();
        // For a shopper, the current user id limits the lookup to the buyer's own orders; staff
        // pass null. First relies on the line being among the loaded order's goods, since the
        // order was found through that line's OrderId.
        var line = (await dbContext.FindOrderAsync(orderId, shopper ? CurrentUser.Id : null))?.Goods.First(g => g.Id == orderGoodsId);
        if (line == null) return (null, ResponseData<T>.Fail(LineNotFound, 404));
        if (TypeNames.Keys.All(t => GoodsStatuses(line.Order.Status, t).Length == 0)) return (null, ResponseData<T>.Fail("订单当前状态不能申请售后"));
        // A line can have only one open after-sale at a time.
        if (line.AfterSaleStatus is AfterSaleStatus.Applying or AfterSaleStatus.Processing) return (null, ResponseData<T>.Fail("该商品已在售后中"));
        // Only Finished after-sales use up quantity, so a closed request frees its units again.
        // This sum and the bought count go to CountRefused together with the requested count.
        var done = await dbContext.ShopAfterSalesOrders.Where(a => a.OrderGoodsId == line.Id && a.AfterSaleStatus == AfterSaleStatus.Finished).SumAsync(a => a.AfterSalesCount);
        return CountRefused(count, line.Count, done) is { } refused ? (null, ResponseData<T>.Fail(refused)) : (line, null);
    }

    /// <summary>
    /// 新建售后：类型与货物状态须为订单状态所允许，原因须适用于该货物状态（须上传凭证、须填写说明的原因要有图片、留言）；
    /// 退款金额为所选数量的实付分摊（换货为 0；请求给了更小的金额时取请求的）
    /// </summary>
    private async Task<ResponseData<CreateShopAfterSalesOrderResponseDto>> CreateAsync(CreateShopAfterSalesOrderRequestDto input, bool shopper,
        RealTimeIndependentAccountRefundApplyRequestDto? refund)
    {
        // OrderGoodsId must be present, because .Value throws on null.
        var (line, fail) = await LineAsync<CreateShopAfterSalesOrderResponseDto>(input.OrderGoodsId!.Value, shopper, input.SkuCount);
        if (fail != null) return fail;
        var total = line!.Order.TotalOrder;
        // The order, SKU, site and channel named in the request must all match the loaded line and
        // its orders, otherwise the request is treated as not found.
        if (line.OrderId != input.OrderId || line.SkuId != input.SkuId || total.SiteCode != input.SiteCode || total.ChannelCode != input.ChannelCode)
        {
            return ResponseData<CreateShopAfterSalesOrderResponseDto>.Fail(LineNotFound, 404);
        }

        // ReasonRefused runs only for an allowed type and goods-status pair, and it needs
        // ReasonTextId to be present.
        var refused = !GoodsStatuses(line.Order.Status, input.AfterSaleType).Contains(input.AfterSaleGoodsStatus) ? NotAllowed
            : ReasonRefused(input.AfterSaleGoodsStatus, input.ReasonTextId!.Value, input.Images, input.Message);
        if (refused != null) return ResponseData<CreateShopAfterSalesOrderResponseDto>.Fail(refused);

        var money = input.AfterSaleType == AfterSaleType.Exchange ? 0 : await dbContext.RefundOfAsync(line, input.SkuCount);
        // RefundMoney takes a positive requested amount capped at the computed one. With 80
        // computed, a request of 50 stores 50, 120 stores 80, and 0 stores 80. An empty address id
        // is stored as null.
        var a = new ShopAfterSalesOrder
        {
            Id = Guid.NewGuid(), SiteCode = total.SiteCode, ChannelCode = total.ChannelCode, UserId = total.UserId, No = ShopOrderExtensions.NewOrderNo(),
            TotalOrderId = total.Id, OrderId = line.OrderId, OrderGoodsId = line.Id, AfterSaleType = input.AfterSaleType, AfterSaleGoodsStatus = input.AfterSaleGoodsStatus,
            ReasonTextId = input.ReasonTextId!.Value, AfterSaleReason = input.AfterSaleReason, Message = input.Message, Images = input.Images ?? [],
            AfterSalesCount = input.SkuCount, RefundMoney = input.RefundMoney > 0 ? Math.Min(input.RefundMoney, money) : money,
            UserAddressesId = input.UserAddressesId == Guid.Empty ? null : input.UserAddressesId, CreationTime = DateTime.Now
        };
        dbContext.ShopAfterSalesOrders.Add(a);
        // The record is added before Move runs, so the same SaveChangesAsync writes the new
        // after-sale together with the line change and the log that Move makes.
        a.Move(line, AfterSaleStatus.Applying, shopper ? OperatorType.User : OperatorType.Merchant, input.Message, shopper ? "买家申请售后" : "客服代买家申请售后");
        // An exchange never triggers a refund. The refund request is made before SaveChangesAsync,
        // so the record is written only after BaoFu has been called.
        if (refund != null && a.AfterSaleType != AfterSaleType.Exchange) await baoFu.RequestRefundAsync(a, line, null, refund);
        await dbContext.SaveChangesAsync();
        return ResponseData<CreateShopAfterSalesOrderResponseDto>.Success(new CreateShopAfterSalesOrderResponseDto { Result = true });
    }
}
