/*
 * Order helpers shared by the storefront and admin services. They load total orders together with
 * sub-orders, goods lines and logistics, and move sub-order status through the Moves table. The
 * total order's status is re-derived from its sub-orders, and points and the coupon are returned
 * on closing. Stock is changed per goods line, with IsStockReduced keeping deductions and returns
 * paired. Recount rolls amounts up from goods lines to sub-orders to the total. The rest covers
 * payment-notice checks, order numbers, addresses and DTO mapping. Helpers that change entities
 * leave SaveChangesAsync to the caller, except ChangeAddressAsync, which saves itself.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using QuaviNia.BaoFu.Payment;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Order.Dto.Admin;
using OrderCreateUpdateResponseDto = QuaviNia.XTime.Shop.Shop.Dto.OrderCreateUpdateResponseDto;
using ShopOrderGoodsDto = QuaviNia.XTime.Shop.Shop.Dto.ShopOrderGoodsDto;
using ShopOrderPayBfCallBackRequestDto = QuaviNia.XTime.Shop.Shop.Dto.ShopOrder.ShopOrderPayBfCallBackRequestDto;
using static QuaviNia.XTime.Shop.Goods.ShopGoodsMapping;

namespace QuaviNia.XTime.Shop.Order;

/// <summary>
/// 订单的读取、状态流转、库存、金额汇总与映射，商城端与后台的订单服务共用
/// </summary>
public static class ShopOrderExtensions
{
    /// <summary>
    /// Failure text for a missing order, used with status 404 in ChangeAddressAsync.
    /// </summary>
    public const string OrderNotFound = "订单不存在";

    /// <summary>
    /// 允许的子订单状态流转：Shopper 为真的用户也可操作（取消待付款、确认收货/提货），其余仅后台（发货、待提货）；待付款转待发货只在支付后（支付回调）
    /// </summary>
    private static readonly (OrderStatus From, OrderStatus To, bool Shopper)[] Moves =
    [
        (OrderStatus.WaitPay, OrderStatus.WaitDelivery, false),
        (OrderStatus.WaitPay, OrderStatus.Closed, true), (OrderStatus.WaitReceive, OrderStatus.Finished, true),
        (OrderStatus.WaitPickup, OrderStatus.Finished, true), (OrderStatus.WaitDelivery, OrderStatus.WaitReceive, false),
        (OrderStatus.WaitDelivery, OrderStatus.WaitPickup, false)
    ];

    /// <summary>
    /// 总订单连同子订单、商品行、运单
    /// </summary>
    public static IQueryable<ShopTotalOrder> TotalOrders(this ShopDbContext dbContext) => dbContext.ShopTotalOrders
        .Include(t => t.Orders).ThenInclude(o => o.Goods).Include(t => t.Orders).ThenInclude(o => o.Logistics);

    /// <summary>
    /// 子订单（连同其总订单的全部子订单）
    /// </summary>
    public static async Task<ShopOrder?> FindOrderAsync(this ShopDbContext dbContext, Guid orderId, Guid? userId = null) =>
        (await dbContext.TotalOrders().FirstOrDefaultAsync(t => t.Orders.Any(o => o.Id == orderId) && (userId == null || t.UserId == userId && !t.IsDeleted)))
        ?.Orders.First(o => o.Id == orderId);

    /// <summary>
    /// 用户自己的（未删除的）总订单，连同子订单、商品行、运单
    /// </summary>
    public static Task<ShopTotalOrder?> FindTotalOrderAsync(this ShopDbContext dbContext, Guid id, Guid userId) =>
        dbContext.TotalOrders().FirstOrDefaultAsync(t => t.Id == id && t.UserId == userId && !t.IsDeleted);

    /// <summary>
    /// 下单时间范围：给了最近天数时为最近这些天，否则为起止时间（未给的一端不限）
    /// </summary>
    public static (DateTime From, DateTime To) DateRange(DateTime? start, DateTime? end, int? days) =>
        days is { } d ? (DateTime.Now.AddDays(-d), DateTime.MaxValue) : (start ?? DateTime.MinValue, end ?? DateTime.MaxValue);

    /// <summary>
    /// Maps user ids to a display name, falling back to UserName when Name is null; ids with no
    /// user are simply absent from the result.
    /// </summary>
    public static async Task<Dictionary<Guid, string>> UserNamesAsync(this ShopDbContext dbContext, IEnumerable<Guid> ids)
    {
        // Duplicates are removed and the list is materialised once, so the Contains becomes a
        // single IN list.
        var list = ids.Distinct().ToList();
        return await dbContext.Users.Where(u => list.Contains(u.Id)).ToDictionaryAsync(u => u.Id, u => u.Name ?? u.UserName);
    }

    /// <summary>
    /// 核对宝付的支付通知：交易成功且实付金额（分）等于应付金额时答 null，否则答提示
    /// </summary>
    public static string? PayNoticeError(this ShopOrderPayBfCallBackRequestDto notice, decimal due) =>
        notice.TxnState != BaoFuState.Success ? "支付未成功" : notice.SuccAmt != (int)Math.Round(due * 100) ? "实付金额与订单应付金额不符" : null;

    /// <summary>
    /// 订单号：年月日 6 位 + 当日秒数 5 位 + 3 位随机数
    /// </summary>
    public static string NewOrderNo()
    {
        // Read once, so the date part and the seconds part come from the same instant.
        var now = DateTime.Now;
        // At 10:00:05 the seconds part is 36005, and a random 7 becomes "007". The largest seconds
        // value, 86399, still fits five digits, so the result is always 14 characters.
        return $"{now:yyMMdd}{(int)now.TimeOfDay.TotalSeconds:D5}{Random.Shared.Next(1000):D3}";
    }

    /// <summary>
    /// 按订单商品行增减库存（经 ChangeSkuStockAsync）：take 为某扣减方式时，扣减该方式下尚未扣减的行（下单时 OrderReduce，支付回调时 PayReduce）；
    /// take 为 null 时退回已扣减的行。返回失败的答复或 null；调用方负责 SaveChangesAsync
    /// </summary>
    public static async Task<ResponseData<T>?> ChangeOrderStockAsync<T>(this ShopDbContext dbContext, IEnumerable<ShopOrderGoods> goods, ReduceStockType? take)
    {
        // With take null, only lines already reduced are picked, for returning. Otherwise only
        // unreduced lines whose ReduceStockType matches are picked. A line reduced at ordering is
        // therefore not reduced again at payment.
        var lines = goods.Where(g => take == null ? g.IsStockReduced : !g.IsStockReduced && g.ReduceStockType == take).ToList();
        // A line of 3 items becomes -3 when taking and +3 when returning. On failure the method
        // returns before any flag changes.
        if (await dbContext.ChangeSkuStockAsync<T>(lines.Select(g => (g.SkuId, take == null ? g.Count : -g.Count))) is { } fail) return fail;
        // Flags follow the stock change. After a return they are cleared, so a second return finds
        // no lines and adds nothing.
        lines.ForEach(g => g.IsStockReduced = take != null);
        return null;
    }

    /// <summary>
    /// 按允许的流转改子订单状态并记下时间；关闭时退还该子订单使用的积分，总订单全部关闭时退还其优惠券。不允许时返回提示，不做改动。
    /// refunded 为真时是商品行全部退款后的关闭：不限当前状态，积分已随退款退还。调用方负责 SaveChangesAsync
    /// </summary>
    public static async Task<string?> MoveOrderAsync(this ShopDbContext dbContext, ShopOrder order, OrderStatus to, bool shopper, bool refunded = false)
    {
        // A Moves entry applies to a shopper only if its Shopper flag is set. For example,
        // WaitDelivery to WaitReceive with shopper true is rejected. refunded skips the table
        // entirely.
        if (!refunded && !Moves.Any(m => m.From == order.Status && m.To == to && (m.Shopper || !shopper))) return "订单当前状态不允许此操作";
        // This check holds even when refunded is true, which is why PaidAsync marks the sub-order
        // Paid before moving it.
        if (to == OrderStatus.WaitDelivery && order.PaymentStatus != PaymentStatus.Paid) return "订单未支付";
        var now = DateTime.Now;
        if (to == OrderStatus.Closed) order.CloseTime = now;
        if (to == OrderStatus.WaitReceive) order.DeliveryTime = now;
        // SignTime is set only when finishing from WaitReceive, not from WaitPickup. It must be
        // checked before Status is overwritten below.
        if (order.Status == OrderStatus.WaitReceive && to == OrderStatus.Finished) order.SignTime = now;
        if (to == OrderStatus.Finished) order.FinishTime = now;
        order.Status = to;
        var total = order.TotalOrder;
        // The total is Closed only when every sub-order is; otherwise it takes the lowest enum
        // value among open sub-orders. For example, one Closed and one WaitReceive sub-order give
        // WaitReceive.
        total.Status = total.Orders.All(o => o.Status == OrderStatus.Closed) ? OrderStatus.Closed
            : total.Orders.Where(o => o.Status != OrderStatus.Closed).Min(o => o.Status);
        if (total.Status == OrderStatus.Closed)
        {
            total.CloseTime = now;
            // The coupon belongs to the total order, so it is returned only when the total as a
            // whole is closed.
            if (total.CouponsId is { } couponId) await dbContext.ReturnUserCouponAsync(couponId);
        }

        // Points are returned per sub-order, to the total's user and site. This is skipped for
        // refunded closes, whose points already went back with the refund.
        if (to == OrderStatus.Closed && order.UsedPoints > 0 && !refunded)
        {
            await dbContext.AddUserPointsAsync(total.UserId, total.SiteCode, order.UsedPoints, PointSource.Shopping, $"订单{order.OrderNo}关闭，退还积分");
        }

        return null;
    }

    /// <summary>
    /// 商品行汇总（营销、积分商城活动数据）：参与用户数、订单数（子订单）、金额（行实付之和）、件数
    /// </summary>
    public static async Task<(int Users, int Orders, decimal Money, int Pieces)> SumOrderGoodsAsync(this ShopDbContext dbContext,
        Expression<Func<ShopOrderGoods, bool>> filter)
    {
        // One query projects just four fields; all counting and summing then happens in memory.
        var lines = await dbContext.ShopOrderGoods.Where(filter).Select(l => new { l.Order.TotalOrder.UserId, l.OrderId, l.RealPayMoney, l.Count }).ToListAsync();
        // Users are counted by the total order's UserId and orders by distinct sub-order id, so
        // two lines in one sub-order count once. Money excludes delivery.
        return (lines.DistinctBy(l => l.UserId).Count(), lines.DistinctBy(l => l.OrderId).Count(), lines.Sum(l => l.RealPayMoney), lines.Sum(l => l.Count));
    }

    /// <summary>
    /// 按权重分摊金额（保留 decimals 位小数），尾差计入最后一项
    /// </summary>
    public static List<decimal> Split(decimal amount, IReadOnlyList<decimal> weights, int decimals = 2)
    {
        // An empty weights list gives an empty result.
        var total = weights.Sum();
        // Math.Round uses banker's rounding by default. With a zero total every share starts at 0,
        // so the last item then receives the whole amount.
        var shares = weights.Select(w => total == 0 ? 0 : Math.Round(amount * w / total, decimals)).ToList();
        // For 10 over weights [1,1,1], the shares are 3.33 each, summing to 9.99, so the last
        // becomes 3.34 and the shares add up exactly.
        if (shares.Count > 0) shares[^1] += amount - shares.Sum();
        return shares;
    }

    /// <summary>
    /// 由商品行汇总子订单金额，再由子订单汇总总订单金额
    /// </summary>
    public static void Recount(this ShopTotalOrder total)
    {
        // Sub-order amounts come from their lines, closed sub-orders included. TotalAmount is list
        // price times count, while TotalPayMoney is the lines' real pay plus delivery.
        foreach (var o in total.Orders)
        {
            o.TotalAmount = o.Goods.Sum(g => g.Price * g.Count);
            o.PromotionMoney = o.Goods.Sum(g => g.PromotionMoney);
            o.PointsDeductionMoney = o.Goods.Sum(g => g.PointsDeductionMoney);
            o.UsedPoints = o.Goods.Sum(g => g.UsedPoints);
            o.AdjustMoney = o.Goods.Sum(g => g.AdjustMoney);
            o.TotalPayMoney = o.Goods.Sum(g => g.RealPayMoney) + o.DeliveryMoney;
        }

        // The total is summed from the freshly recounted sub-orders, so Recount must run after any
        // change to lines or to which sub-orders the total holds.
        total.TotalAmount = total.Orders.Sum(o => o.TotalAmount);
        total.DeliveryMoney = total.Orders.Sum(o => o.DeliveryMoney);
        total.PromotionMoney = total.Orders.Sum(o => o.PromotionMoney);
        total.PointsDeductionMoney = total.Orders.Sum(o => o.PointsDeductionMoney);
        total.UsedPoints = total.Orders.Sum(o => o.UsedPoints);
        total.AdjustMoney = total.Orders.Sum(o => o.AdjustMoney);
        total.TotalPayMoney = total.Orders.Sum(o => o.TotalPayMoney);
    }

    /// <summary>
    /// 改收货地址（地址簿的地址或请求中的地址，成员名同 ShopOrderAddress）；有子订单已发货时不允许
    /// </summary>
    public static async Task<ResponseData<OrderCreateUpdateResponseDto>> ChangeAddressAsync(this ShopDbContext dbContext, ShopTotalOrder? total, object address)
    {
        if (total == null) return ResponseData<OrderCreateUpdateResponseDto>.Fail(OrderNotFound, 404);
        // The check relies on enum order: any sub-order at WaitReceive or a later status blocks
        // the change.
        if (total.Orders.Any(o => o.Status >= OrderStatus.WaitReceive)) return ResponseData<OrderCreateUpdateResponseDto>.Fail("订单已发货，不能修改收货地址");
        total.SetAddress(address);
        // Unlike the other helpers, this one saves itself.
        await dbContext.SaveChangesAsync();
        return ResponseData<OrderCreateUpdateResponseDto>.Success(new OrderCreateUpdateResponseDto { Result = true });
    }

    /// <summary>
    /// The source can be any object; Copy fills a ShopOrderAddress from members of the same names.
    /// UserName becomes ReceiveName.
    /// </summary>
    public static void SetAddress(this ShopTotalOrder total, object source)
    {
        var a = Copy<ShopOrderAddress>(source);
        total.ReceiveName = a.UserName;
        total.ReceiveMobile = a.Mobile;
        total.ReceiveAddress = a.Address;
        (total.ProvinceId, total.ProvinceName, total.CityId, total.CityName, total.CountyId, total.CountyName) =
            (a.ProvinceId, a.ProvinceName, a.CityId, a.CityName, a.CountyId, a.CountyName);
    }

    /// <summary>
    /// The reverse of SetAddress. The region names are asserted non-null for the address type.
    /// </summary>
    public static ShopOrderAddress ToAddress(this ShopTotalOrder t) => new()
    {
        UserName = t.ReceiveName, Mobile = t.ReceiveMobile, Address = t.ReceiveAddress, ProvinceId = t.ProvinceId, ProvinceName = t.ProvinceName!,
        CityId = t.CityId, CityName = t.CityName!, CountyId = t.CountyId, CountyName = t.CountyName!
    };

    /// <summary>
    /// The status is passed in because a goods line does not carry its sub-order's status.
    /// EquityCardPrice is fixed at -1, OrderGoodsType follows IsGift, and a null MarketingId
    /// becomes Guid.Empty.
    /// </summary>
    public static ShopOrderGoodsDto ToGoodsDto(this ShopOrderGoods g, OrderStatus status) => new()
    {
        Id = g.Id, OrderId = g.OrderId, GoodsId = g.GoodsId, GoodsName = g.GoodsName, SKUThumb = g.SkuThumb!, SKUId = g.SkuId, SKUName = g.SkuName!,
        Price = g.Price, Count = g.Count, PromotionMoney = g.PromotionMoney, PointsDeductionMoney = g.PointsDeductionMoney, ActualPrice = g.RealPayMoney,
        EquityCardPrice = -1, Specifications = g.Specifications!, OrderStatus = status, AfterSaleStatus = g.AfterSaleStatus, UsedPoints = g.UsedPoints,
        Type = g.Type, IsGift = g.IsGift, OrderGoodsType = g.IsGift ? OrderGoodsType.Gift : OrderGoodsType.Normal, Title = g.Title!, MarketingId = g.MarketingId ?? Guid.Empty,
        AfterSalesOrderId = g.AfterSalesOrderId, FirstDistributionUserId = g.FirstDistributionUserId, SecondDistributionUserId = g.SecondDistributionUserId,
        IsReview = g.IsReview, ReviewId = g.ReviewId
    };
}
