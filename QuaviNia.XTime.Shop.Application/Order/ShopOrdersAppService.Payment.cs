/*
 * Storefront payment for total orders. CreateTotalOrderPayFunctionAsync gathers chosen WaitPay
 * sub-orders under one total, reusing the existing total or splitting off a new one. PayAsync
 * either deducts points and marks the order paid at once, or opens a BaoFu order and stores
 * TradeNo and PayMethod on the total. The two callbacks find the total by that stored trade number
 * plus the order number, and check the notice with PayNoticeError. They then call PaidAsync, which
 * deducts pay-time stock, raises SKU sales volume and moves sub-orders to WaitDelivery through
 * MoveOrderAsync. The amount due is recomputed by Due from WaitPay sub-orders wherever it is
 * needed.
 */
using System.Security.Cryptography;
using System.Text;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.BaoFu.Payment;
using QuaviNia.BaoFu.Payment.Dtos;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Order;
using QuaviNia.XTime.Shop.Shop.Dto;
using QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;
using static QuaviNia.XTime.Shop.Order.ShopOrderExtensions;

namespace QuaviNia.XTime.Shop.Shop;

/// <summary>
/// 商城端订单：支付（预支付、支付、支付回调、支付状态）。宝付（微信、支付宝）经网关替身下单，只答未支付；
/// 订单只由支付回调记为已支付（积分支付从积分账扣足即成交；余额支付的资金账户属于用户模块，这里不能扣款，一律拒绝）
/// </summary>
public partial class ShopOrdersAppService
{
    /// <summary>
    /// Answer for a payment notice that matches no total order.
    /// </summary>
    private const string TradeNotFound = "交易不存在";
    /// <summary>
    /// Path prefix for NotifyUrl; PayAsync appends the callback name.
    /// </summary>
    private const string Callbacks = "/api/shop/shop-orders/";

    /// <summary>
    /// 把所给的待付款子订单归入一个总订单待支付：恰为某总订单全部未关闭的子订单时即用该总订单；否则新建总订单
    /// （其余信息取自第一个子订单的总订单），原总订单重新汇总，没有子订单了的删除。答总订单Id与应付金额
    /// </summary>
    public async Task<ResponseData<ShopOrderResponseDto>> CreateTotalOrderPayFunctionAsync(CreateOrderListPayRequestDto input)
    {
        // Anonymous callers get 401.
        if (CurrentUser.Id is not { } userId) return ResponseData<ShopOrderResponseDto>.Fail(SignIn, 401);
        if (input.OrderIds.Count == 0) return ResponseData<ShopOrderResponseDto>.Fail("请选择订单");
        // Duplicates are removed so the count check below works; [A, A] becomes [A].
        var ids = input.OrderIds.Distinct().ToList();
        // Only this user's undeleted totals for the same site and channel qualify, so an id
        // belonging to someone else is treated like a missing one.
        var totals = await dbContext.TotalOrders().Where(t => t.UserId == userId && !t.IsDeleted && t.SiteCode == input.SiteCode
            && t.ChannelCode == input.ChannelCode && t.Orders.Any(o => ids.Contains(o.Id))).ToListAsync();
        // Fewer matches than ids means at least one id was not found.
        var orders = totals.SelectMany(t => t.Orders).Where(o => ids.Contains(o.Id)).ToList();
        if (orders.Count < ids.Count) return ResponseData<ShopOrderResponseDto>.Fail(OrderNotFound, 404);
        if (orders.Any(o => o.Status != OrderStatus.WaitPay)) return ResponseData<ShopOrderResponseDto>.Fail("订单不是待付款状态");

        // 用了优惠券的总订单须整单合并，且一次只能合并一张优惠券；不同来源（普通、积分商城、接龙）的订单不合并
        if (totals.Any(t => t.CouponsId != null && t.Orders.Any(o => o.Status != OrderStatus.Closed && !ids.Contains(o.Id))))
        {
            return ResponseData<ShopOrderResponseDto>.Fail("使用了优惠券的订单须一起支付");
        }
        if (totals.Count(t => t.CouponsId != null) > 1) return ResponseData<ShopOrderResponseDto>.Fail("使用了不同优惠券的订单不能一起支付");
        if (totals.Select(t => t.Source).Distinct().Count() > 1) return ResponseData<ShopOrderResponseDto>.Fail("不同来源的订单不能一起支付");

        // totals is non-empty here because orders is. The existing total is reused only when it is
        // the sole total and every one of its open sub-orders was chosen; nothing is then written.
        var total = totals[0];
        if (totals.Count > 1 || total.Orders.Any(o => o.Status != OrderStatus.Closed && !ids.Contains(o.Id)))
        {
            // ToObject builds a new instance from the first total's current values. Identity,
            // number, creation time and trade data are then reset, and only the chosen sub-orders
            // are attached.
            total = (ShopTotalOrder)dbContext.Entry(totals[0]).CurrentValues.ToObject();
            (total.Id, total.TotalOrderNo, total.CreationTime, total.TradeNo, total.PayMethod, total.Orders) = (Guid.NewGuid(), NewOrderNo(), DateTime.Now, null, null, orders);
            foreach (var old in totals)
            {
                // Moved sub-orders leave their old totals, which are recounted. A total left empty
                // is deleted, and one left with only closed sub-orders is closed.
                old.Orders.RemoveAll(orders.Contains);
                old.Recount();
                if (old.Orders.Count == 0) dbContext.ShopTotalOrders.Remove(old);
                else if (old.Orders.All(o => o.Status == OrderStatus.Closed)) (old.Status, old.CloseTime) = (OrderStatus.Closed, DateTime.Now);
            }

            // 所用优惠券随子订单（原总订单未关闭的全部子订单）归新总订单
            total.CouponsId = totals.Select(t => t.CouponsId).FirstOrDefault(c => c != null);
            // The navigation is pointed at the new total so the sub-orders' foreign keys change on
            // save.
            orders.ForEach(o => o.TotalOrder = total);
            // Recount runs only after the sub-orders are attached.
            total.Recount();
            dbContext.ShopTotalOrders.Add(total);
            await dbContext.SaveChangesAsync();
        }

        // The amount returned is Due, meaning WaitPay sub-orders only.
        return ResponseData<ShopOrderResponseDto>.Success(new ShopOrderResponseDto { TotalOrderId = total.Id, TotalPayMoney = Due(total) });
    }

    public async Task<ResponseData<GetTotalOrderResponseDto>> GetTotalOrderFunctionAsync(GetTotalOrderRequestDto input)
    {
        // PayingAsync enforces ownership and site; on failure total is null and fail is returned.
        var (total, fail) = await PayingAsync<GetTotalOrderResponseDto>(input.SiteCode, input.TotalOrderId);
        return fail ?? ResponseData<GetTotalOrderResponseDto>.Success(new GetTotalOrderResponseDto
        {
            TotalOrderId = total!.Id, TotalOrderNo = total.TotalOrderNo, TotalPayMoney = Due(total), UsedPoints = total.UsedPoints, Status = total.Status,
            PaymentStatus = total.PaymentStatus, CreateTime = total.CreationTime, CloseTime = total.CloseTime
        });
    }

    /// <summary>
    /// 小程序预下单（微信，ClientId 为付款用户的 openid）：经宝付下单，答调起支付的参数；支付通知回到 OrderPayCallbackFunctionAsync
    /// </summary>
    public Task<ResponseData<TotalOrderResponseDto>> TotalOrderFunctionAsync(TotalOrderRequestDto input) => PayAsync(input, PayMethod.WeChat, null, true);

    public async Task<ResponseData<GetTotalOrderPaymentStatusResponseDto>> GetTotalOrderPaymentStatusFunctionAsync(GetTotalOrderPaymentStatusRequestDto input)
    {
        // Gives the same ownership and site checks as GetTotalOrderFunctionAsync, answering only
        // status fields.
        var (total, fail) = await PayingAsync<GetTotalOrderPaymentStatusResponseDto>(input.SiteCode, input.TotalOrderId);
        return fail ?? ResponseData<GetTotalOrderPaymentStatusResponseDto>.Success(new GetTotalOrderPaymentStatusResponseDto
        {
            TotalOrderId = total!.Id, Status = total.Status, PaymentStatus = total.PaymentStatus
        });
    }

    /// <summary>
    /// 小程序预下单的支付通知（appId 为预下单时通知地址所带的总订单Id，正文为宝付的通知）：交易须为预下单时的交易（宝付交易号与总订单号），
    /// 成功且实付金额（分）等于应付金额时成交；重复或未知的通知不做改动
    /// </summary>
    public async Task<OrderPayCallbackResponseDto> OrderPayCallbackFunctionAsync(string appId, ShopOrderPayBfCallBackRequestDto input)
    {
        // An appId that is not a Guid gives FAIL. A total paid with points has a null TradeNo and
        // can never match here.
        var total = Guid.TryParse(appId, out var id) ? await dbContext.TotalOrders()
            .FirstOrDefaultAsync(t => t.Id == id && t.TradeNo != null && t.TradeNo == input.TradeNo && t.TotalOrderNo == input.OutTradeNo) : null;
        if (total == null) return new OrderPayCallbackResponseDto { code = "FAIL", message = TradeNotFound };
        // An already-paid total answers SUCCESS without changes, so a repeated notice never pays
        // twice.
        if (total.PaymentStatus != PaymentStatus.Unpaid) return new OrderPayCallbackResponseDto { code = "SUCCESS", message = "已处理" };
        // Due is evaluated before PaidAsync moves sub-orders out of WaitPay; afterwards it would
        // be 0. On either error nothing is saved in this call.
        if ((input.PayNoticeError(Due(total)) ?? await PaidAsync(total, total.TradeNo, total.PayMethod)) is { } error) return new OrderPayCallbackResponseDto { code = "FAIL", message = error };
        await dbContext.SaveChangesAsync();
        return new OrderPayCallbackResponseDto { code = "SUCCESS", message = "OK" };
    }

    /// <summary>
    /// 签名为 SKU Id（不计顺序）的 SHA-256：同样的 SKU 得同样的签名
    /// </summary>
    public Task<ResponseData<string>> OrderSignGenerateFunctionAsync(ShopOrderSignGenerateRequestDto input) => Task.FromResult(input.SkuIds.Count == 0
        ? ResponseData<string>.Fail("请选择商品")
        : ResponseData<string>.Success(Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(string.Join(",", input.SkuIds.Order()))))));

    /// <summary>
    /// 按支付方式支付：微信、支付宝经宝付下单（通知回到 OrderPayCallbackBaoFuFunctionAsync），答网关的交易号与调起支付的参数；
    /// 积分按每 100 积分 1 元从积分账扣足即成交；余额拒绝
    /// </summary>
    public Task<ResponseData<TotalOrderResponseDto>> ShopOrderPayFunctionAsync(ShopOrderPayRequestDto input) =>
        PayAsync(input.TotalOrderRequestDto, input.PayMethod, input.UnifiedOrderCreateRequestDto, false);

    /// <summary>
    /// 宝付支付通知：按商户订单号（总订单号）与宝付交易号找到交易，成功且实付金额（分）等于应付金额时记为已支付；
    /// 已支付的重复通知答 Result false、不做改动，未知交易答 404
    /// </summary>
    public async Task<ResponseData<ShopOrderPayBfCallBackResponseDto>> OrderPayCallbackBaoFuFunctionAsync(ShopOrderPayBfCallBackRequestDto input)
    {
        // An empty trade number is rejected before querying, so totals without a trade cannot
        // match.
        var total = string.IsNullOrEmpty(input.TradeNo) ? null
            : await dbContext.TotalOrders().FirstOrDefaultAsync(t => t.TradeNo == input.TradeNo && t.TotalOrderNo == input.OutTradeNo);
        if (total == null) return ResponseData<ShopOrderPayBfCallBackResponseDto>.Fail(TradeNotFound, 404);
        var answer = new ShopOrderPayBfCallBackResponseDto { UserId = total.UserId, TotalOrderId = total.Id };
        // A duplicate notice succeeds with Result left at its default false.
        if (total.PaymentStatus != PaymentStatus.Unpaid) return ResponseData<ShopOrderPayBfCallBackResponseDto>.Success(answer);
        // The notice's TradeNo equals the stored one, since the query matched on it.
        var error = input.PayNoticeError(Due(total)) ?? await PaidAsync(total, input.TradeNo, total.PayMethod);
        if (error != null) return ResponseData<ShopOrderPayBfCallBackResponseDto>.Fail(error);
        await dbContext.SaveChangesAsync();
        answer.Result = true;
        return ResponseData<ShopOrderPayBfCallBackResponseDto>.Success(answer);
    }

    /// <summary>
    /// 应付金额：待付款子订单的实付之和
    /// </summary>
    private static decimal Due(ShopTotalOrder total) => total.Orders.Where(o => o.Status == OrderStatus.WaitPay).Sum(o => o.TotalPayMoney);

    private async Task<(ShopTotalOrder? Total, ResponseData<T>? Fail)> PayingAsync<T>(string siteCode, Guid totalOrderId)
    {
        // Anonymous callers get 401. A total that is missing, deleted, someone else's or on
        // another site gets the same 404.
        if (CurrentUser.Id is not { } userId) return (null, ResponseData<T>.Fail(SignIn, 401));
        var total = await dbContext.FindTotalOrderAsync(totalOrderId, userId);
        return total != null && total.SiteCode == siteCode ? (total, null) : (null, ResponseData<T>.Fail(OrderNotFound, 404));
    }

    private async Task<ResponseData<TotalOrderResponseDto>> PayAsync(TotalOrderRequestDto input, PayMethod method, UnifiedOrderCreateRequestDto? request, bool miniProgram)
    {
        var (total, fail) = await PayingAsync<TotalOrderResponseDto>(input.SiteCode, input.TotalOrderId);
        if (fail != null) return fail;
        // Both the payment flag and the total's status must still say unpaid.
        if (total!.PaymentStatus != PaymentStatus.Unpaid || total.Status != OrderStatus.WaitPay) return ResponseData<TotalOrderResponseDto>.Fail("订单不是待付款状态");
        // Balance payment is rejected before anything changes.
        if (method == PayMethod.Balance) return ResponseData<TotalOrderResponseDto>.Fail("不支持余额支付：资金账户属于用户模块，商城无法扣款");
        // The amount is formatted with two decimals, so 12.5 becomes "12.50".
        var data = new Dictionary<string, string> { ["totalOrderId"] = total.Id.ToString(), ["totalOrderNo"] = total.TotalOrderNo, ["totalAmount"] = Due(total).ToString("0.00") };
        if (method == PayMethod.Points)
        {
            // Fractional points are rounded up, so a product of 1234.5 costs 1235 points.
            var points = (int)Math.Ceiling(Due(total) * PointsPerYuan);
            // A null answer from AddUserPointsAsync is taken to mean not enough points.
            if (await dbContext.AddUserPointsAsync(total.UserId, total.SiteCode, -points, PointSource.Shopping, $"订单{total.TotalOrderNo}积分支付") == null)
            {
                return ResponseData<TotalOrderResponseDto>.Fail("积分不足");
            }
            // PaidAsync records no trade number for points. Its error returns before the
            // SaveChangesAsync below.
            if (await PaidAsync(total, null, method) is { } error) return ResponseData<TotalOrderResponseDto>.Fail(error);
            data["points"] = points.ToString();
        }
        else
        {
            // PayerId and Subject fall back to the client id and the first goods name. First
            // throws when the total has no goods lines.
            var pay = await ServiceProvider.GetRequiredService<BaoFuPaymentClient>().UnifiedOrderCreateAsync(new UnifiedOrderCreateRequestDto
            {
                OutTradeNo = total.TotalOrderNo, TotalAmount = Due(total), PayerId = request?.PayerId ?? input.ClientId,
                Subject = request?.Subject ?? total.Orders.SelectMany(o => o.Goods).First().GoodsName,
                NotifyUrl = Callbacks + (miniProgram ? $"order-pay-callback-function?appId={total.Id}" : "order-pay-callback-bao-fu-function")
            });
            (total.TradeNo, total.PayMethod) = (pay.TradeNo, method);
            (data["tradeNo"], data["txnState"], data["timeStamp"], data["nonceStr"], data["package"], data["signType"], data["paySign"]) =
                (pay.TradeNo!, pay.TxnState!, pay.ChlRetParam!.TimeStamp!, pay.ChlRetParam.NonceStr!, pay.ChlRetParam.Package!, pay.ChlRetParam.SignType!, pay.ChlRetParam.PaySign!);
        }

        // This saves TradeNo and PayMethod, which the callbacks later match on, or the points
        // payment.
        await dbContext.SaveChangesAsync();
        // Points payments report Paid here, while gateway payments still report Unpaid until a
        // callback arrives.
        data["paymentStatus"] = ((int)total.PaymentStatus).ToString();
        return ResponseData<TotalOrderResponseDto>.Success(new TotalOrderResponseDto { Data = data });
    }

    /// <summary>
    /// 记为已支付：总订单及其待付款的子订单已支付（交易号、支付方式、支付时间），子订单转待发货，付款减库存的商品行扣库存，SKU 销量加上所购件数。
    /// 库存不足时答提示；调用方负责 SaveChangesAsync
    /// </summary>
    private async Task<string?> PaidAsync(ShopTotalOrder total, string? tradeNo, PayMethod? method)
    {
        // Only WaitPay sub-orders are paid; if none remain, an error is returned.
        var orders = total.Orders.Where(o => o.Status == OrderStatus.WaitPay).ToList();
        if (orders.Count == 0) return "订单不是待付款状态";
        // Stock is taken first. On shortage the message returns before any payment field changes.
        if (await dbContext.ChangeOrderStockAsync<bool>(orders.SelectMany(o => o.Goods), ReduceStockType.PayReduce) is { } fail) return fail.Message;
        (total.PaymentStatus, total.TradeNo, total.PayMethod, total.PayDate) = (PaymentStatus.Paid, tradeNo, method, DateTime.Now);
        // Counts are summed per SKU, so two lines of one SKU with 2 and 3 items add 5.
        var sold = orders.SelectMany(o => o.Goods).GroupBy(g => g.SkuId).ToDictionary(g => g.Key, g => g.Sum(l => l.Count));
        // SKU rows are loaded and incremented in tracking; the caller's save writes them.
        foreach (var sku in await dbContext.ShopGoodsSkus.Where(s => sold.Keys.Contains(s.Id)).ToListAsync()) sku.SalesVolume += sold[sku.Id];
        foreach (var order in orders)
        {
            // Paid must be set before the move, because MoveOrderAsync refuses WaitDelivery for
            // unpaid sub-orders.
            order.PaymentStatus = PaymentStatus.Paid;
            // shopper is false because WaitPay to WaitDelivery is not a shopper move.
            await dbContext.MoveOrderAsync(order, OrderStatus.WaitDelivery, false);
        }

        return null;
    }
}
