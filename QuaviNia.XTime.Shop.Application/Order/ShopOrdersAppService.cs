using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Order;
using QuaviNia.XTime.Shop.Shop.Dto;
using QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using static QuaviNia.XTime.Shop.Goods.ShopGoodsMapping;
using static QuaviNia.XTime.Shop.Order.ShopOrderExtensions;

namespace QuaviNia.XTime.Shop.Shop;

/// <summary>
/// 商城端订单：校验商品、下单（未支付）、总订单分页与各状态数量、详情、改地址、逻辑删除、取消与确认收货、关闭后退回库存；
/// 支付相关方法属于支付业务
/// </summary>
public partial class ShopOrdersAppService(ShopDbContext dbContext) : ApplicationService, IShopOrdersAppService
{
    private const string SignIn = "请先登录";

    /// <summary>
    /// 积分抵扣比例：每 100 积分抵 1 元
    /// </summary>
    public const int PointsPerYuan = 100;

    /// <summary>
    /// 通过校验的下单行：单价为本行应付的单价，Points 为每件兑换所需的积分（积分商城）
    /// </summary>
    private record OrderLine(ShopOrderGoodsSkuDto Item, ShopGoods Goods, ShopGoodsSku Sku, decimal Price, int Points = 0);

    public async Task<ResponseData<PagedResultDto<TotalOrdersPageResponseDto>>> GetTotalOrdersPageFunctionAsync(TotalOrdersPageRequestDto input)
    {
        // Every method answers 401 when no user is signed in.
        if (CurrentUser.Id is not { } userId) return ResponseData<PagedResultDto<TotalOrdersPageResponseDto>>.Fail(SignIn, 401);
        var (from, to) = DateRange(input.OrderCreateDateStart, input.OrderCreateDateEnd, input.OrderCreateDateRange);
        var query = Mine(userId, input.SiteCode, input.ChannelCode, input.OrderCategory).Where(t => t.CreationTime >= from && t.CreationTime <= to);
        if (input.DeliveryType != null) query = query.Where(t => t.DeliveryType == input.DeliveryType);
        if (input.Status != null) query = query.Where(t => t.Status == input.Status);
        if (input.Type != null) query = query.Where(t => t.Type == input.Type);
        if (!string.IsNullOrWhiteSpace(input.Keyword))
        {
            var k = input.Keyword;
            // Order number, receiver name and mobile match by substring. A SKU code must match
            // exactly.
            query = query.Where(t => t.TotalOrderNo.Contains(k) || t.ReceiveName.Contains(k) || t.ReceiveMobile.Contains(k) || t.Orders.Any(o => o.Goods.Any(g => g.SkuCode == k)));
        }

        var page = await query.OrderByDescending(t => t.CreationTime).PageAsync(input);
        return ResponseData<PagedResultDto<TotalOrdersPageResponseDto>>.Success(
            new PagedResultDto<TotalOrdersPageResponseDto>(page.TotalCount, page.Items.Select(t => Copy<TotalOrdersPageResponseDto>(ToInfo(t))).ToList()));
    }

    public async Task<ResponseData<List<GetOrdersStatusCountResponseDto>>> GetTotalOrdersStatusCountFunctionAsync(GetOrdersStatusCountRequestDto input)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<List<GetOrdersStatusCountResponseDto>>.Fail(SignIn, 401);
        var statuses = await Mine(userId, input.SiteCode, input.ChannelCode, input.OrderCategory).Select(t => t.Status).ToListAsync();
        // Every OrderStatus value is listed, including those with a count of 0.
        return ResponseData<List<GetOrdersStatusCountResponseDto>>.Success(System.Enum.GetValues<OrderStatus>()
            .Select(s => new GetOrdersStatusCountResponseDto { Status = s, Count = statuses.Count(x => x == s) }).ToList());
    }

    public async Task<ResponseData<UpdateShopOrderStatusResponseDto>> UpdateTotalOrderStatusFunctionAsync(Guid totalOrderId, UpdateShopOrderStatusRequestDto input)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<UpdateShopOrderStatusResponseDto>.Fail(SignIn, 401);
        var total = await dbContext.FindTotalOrderAsync(totalOrderId, userId);
        if (total == null) return ResponseData<UpdateShopOrderStatusResponseDto>.Fail(OrderNotFound, 404);
        var moved = 0;
        foreach (var order in total.Orders)
        {
            // MoveOrderAsync answers null when the move is allowed. Sub-orders that refuse are
            // left as they are.
            if (await dbContext.MoveOrderAsync(order, input.OrderStatus, true) == null) moved++;
        }

        // The total order succeeds if at least one sub-order moved.
        return await SavedAsync(moved > 0 ? null : "订单当前状态不允许此操作");
    }

    public async Task<ResponseData<UpdateShopOrderStatusResponseDto>> UpdateOrderStatusFunctionAsync(Guid orderId, UpdateShopOrderStatusRequestDto input)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<UpdateShopOrderStatusResponseDto>.Fail(SignIn, 401);
        var order = await dbContext.FindOrderAsync(orderId, userId);
        if (order == null) return ResponseData<UpdateShopOrderStatusResponseDto>.Fail(OrderNotFound, 404);
        return await SavedAsync(await dbContext.MoveOrderAsync(order, input.OrderStatus, true));
    }

    public async Task<ResponseData<UpdateShopGoodsStockResponseDto>> UpdateShopGoodsStockFunctionAsync(Guid orderId)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<UpdateShopGoodsStockResponseDto>.Fail(SignIn, 401);
        var order = await dbContext.FindOrderAsync(orderId, userId);
        if (order == null) return ResponseData<UpdateShopGoodsStockResponseDto>.Fail(OrderNotFound, 404);
        // Stock is only returned for a closed order.
        if (order.Status != OrderStatus.Closed) return ResponseData<UpdateShopGoodsStockResponseDto>.Fail("订单未关闭，不能退回库存");
        // Read before the stock change, so the answer tells whether any line had stock reduced
        // beforehand.
        var returned = order.Goods.Any(g => g.IsStockReduced);
        if (await dbContext.ChangeOrderStockAsync<UpdateShopGoodsStockResponseDto>(order.Goods, null) is { } fail) return fail;
        await dbContext.SaveChangesAsync();
        return ResponseData<UpdateShopGoodsStockResponseDto>.Success(new UpdateShopGoodsStockResponseDto { Result = returned });
    }

    public async Task<ResponseData<OrderCreateUpdateResponseDto>> UpdateTotalOrderAddressFunctionAsync(Guid totalOrderId, UpdateOrderAddressAppRequestDto input)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<OrderCreateUpdateResponseDto>.Fail(SignIn, 401);
        return await dbContext.ChangeAddressAsync(await dbContext.FindTotalOrderAsync(totalOrderId, userId), input);
    }

    public async Task<ResponseData<GetTotalOrderInfoResponseDto>> GetTotalOrderFunctionAsync(Guid totalOrderId)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<GetTotalOrderInfoResponseDto>.Fail(SignIn, 401);
        var total = await dbContext.FindTotalOrderAsync(totalOrderId, userId);
        return total == null ? ResponseData<GetTotalOrderInfoResponseDto>.Fail(OrderNotFound, 404) : ResponseData<GetTotalOrderInfoResponseDto>.Success(ToInfo(total));
    }

    public async Task<ResponseData<OrderCreateUpdateResponseDto>> DeleteTotalOrdersFunctionAsync(Guid totalOrderId)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<OrderCreateUpdateResponseDto>.Fail(SignIn, 401);
        var total = await dbContext.FindTotalOrderAsync(totalOrderId, userId);
        if (total == null) return ResponseData<OrderCreateUpdateResponseDto>.Fail(OrderNotFound, 404);
        // Logical delete. Listings and counts skip deleted orders through Mine.
        total.IsDeleted = true;
        await dbContext.SaveChangesAsync();
        return ResponseData<OrderCreateUpdateResponseDto>.Success(new OrderCreateUpdateResponseDto { Result = true });
    }

    public async Task<ResponseData<CreateShopOrderResponseDto>> CreateOrderFunctionAsync(CreateShopOrderRequestDto input)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<CreateShopOrderResponseDto>.Fail(SignIn, 401);
        var address = await dbContext.UserAddresses.FirstOrDefaultAsync(a => a.Id == input.UserAddressesId && a.UserId == userId);
        if (address == null) return ResponseData<CreateShopOrderResponseDto>.Fail("收货地址不存在", 404);
        var (lines, fail) = await CheckAsync<CreateShopOrderResponseDto>(userId, input.SkuList, input.OrderSource);
        if (fail != null) return fail;
        var (discount, weights, couponError) = await UseCouponAsync(userId, input.CouponsId, lines);
        if (couponError != null) return ResponseData<CreateShopOrderResponseDto>.Fail(couponError);

        var total = new ShopTotalOrder
        {
            Id = Guid.NewGuid(), SiteCode = input.SiteCode, ChannelCode = input.ChannelCode, UserId = userId, TotalOrderNo = NewOrderNo(), Type = input.Type,
            Category = input.Category, Source = input.OrderSource, Status = OrderStatus.WaitPay, PaymentStatus = PaymentStatus.Unpaid,
            DeliveryType = input.DeliveryType, CouponsId = input.CouponsId == Guid.Empty ? null : input.CouponsId, UserAddressesId = address.Id,
            Message = input.Message, CreationTime = DateTime.Now,
            AdditionalInformation = input.AdditionalInformation == null ? null : JsonSerializer.Serialize(input.AdditionalInformation)
        };
        total.SetAddress(address);
        // Price must run before the points deduction, since it sets total.UsedPoints and the
        // amounts.
        if (Price(total, lines, input, discount, weights) is { } refused) return ResponseData<CreateShopOrderResponseDto>.Fail(refused);
        // Points are taken as a negative change. A null result means the balance is short.
        // Points-mall orders are recorded as exchanges.
        if (total.UsedPoints > 0 && await dbContext.AddUserPointsAsync(userId, input.SiteCode, -total.UsedPoints,
                input.OrderSource == OrderSource.PointsMall ? PointSource.Exchange : PointSource.Shopping, $"订单{total.TotalOrderNo}使用积分") == null)
        {
            return ResponseData<CreateShopOrderResponseDto>.Fail("积分不足");
        }

        foreach (var l in lines.Where(l => l.Item.MarketingType == ShopMarketingType.GroupBuy))
        {
            // MarketingId is never null here. The MarketingType read is reset to null for every
            // line and only set from a non-empty MarketingId.
            if (await dbContext.JoinGroupBuyAsync(l.Item.MarketingId!.Value, l.Sku.Id, l.Item.GroupSolitaireId, userId) is { } groupError)
            {
                return ResponseData<CreateShopOrderResponseDto>.Fail(groupError);
            }
        }

        // This reads the sub-orders Price built on the total.
        var goods = total.Orders.SelectMany(o => o.Goods);
        if (await dbContext.ChangeOrderStockAsync<CreateShopOrderResponseDto>(goods, ReduceStockType.OrderReduce) is { } stockFail) return stockFail;
        dbContext.ShopTotalOrders.Add(total);
        // The order, its sub-orders and goods are saved together in this one call.
        await dbContext.SaveChangesAsync();
        return ResponseData<CreateShopOrderResponseDto>.Success(new CreateShopOrderResponseDto
        {
            OrderIds = total.Orders.Select(o => o.Id).ToList(), TotalPayMoney = total.TotalPayMoney
        });
    }

    public async Task<ResponseData<List<GoodSkuInfoDto>>> CheckShopGoodsFunctionAsync(List<ShopOrderGoodsSkuDto> SkuList, OrderSource orderSource)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<List<GoodSkuInfoDto>>.Fail(SignIn, 401);
        var (lines, fail) = await CheckAsync<List<GoodSkuInfoDto>>(userId, SkuList, orderSource);
        return fail ?? ResponseData<List<GoodSkuInfoDto>>.Success(lines.Select(l => new GoodSkuInfoDto
        {
            GoodsId = l.Goods.Id, GoodsCode = l.Goods.Code, GoodsName = l.Goods.Name, MinBuy = l.Goods.MinBuy, Type = l.Goods.Type, IsGift = l.Goods.IsGift,
            SupplierId = l.Goods.SupplierId, ReduceStockType = l.Goods.ReduceStockType, SkuId = l.Sku.Id, SkuCode = l.Sku.Code, SkuName = l.Sku.Name!,
            SkuThumb = l.Sku.Thumb!, CostPrice = l.Sku.CostPrice, Price = l.Price, SkuCount = l.Sku.Stock, Specifications = l.Sku.Specifications!,
            Title = l.Sku.Title!, LimitPurchase = new LimitPurchaseDto
            {
                Type = l.Goods.LimitPurchaseType, LimitCount = l.Goods.LimitCount, LimitTime = l.Goods.LimitTime, TotalLimitTime = l.Goods.TotalLimitTime
            }
        }).ToList());
    }

    /// <summary>
    /// 校验下单行：SKU 存在、商品上架、库存足够、最少购买量与限购；通过时带上本行单价（SKU 售价，积分商城订单为所在积分商城活动的金额，
    /// 或 Item.MarketingId 所指进行中活动的价格，本行的活动类型以该活动为准）；
    /// 接龙订单的行与指向接龙的行（拼团行的 GroupSolitaireId 为拼团Id）须指向可下单的接龙
    /// </summary>
    private async Task<(List<OrderLine> Lines, ResponseData<T>? Fail)> CheckAsync<T>(Guid userId, List<ShopOrderGoodsSkuDto> items, OrderSource source)
    {
        // An empty list is refused before any query runs.
        if (items.Count == 0) return ([], ResponseData<T>.Fail("请选择商品"));
        var ids = items.Select(i => i.SKUId).ToList();
        var skus = await dbContext.ShopGoodsSkus.Where(s => ids.Contains(s.Id)).ToDictionaryAsync(s => s.Id);
        // Compared with the distinct id count, so a SKU listed twice is not reported missing. Any
        // id with no row fails the whole check.
        if (skus.Count < ids.Distinct().Count()) return ([], ResponseData<T>.Fail("商品SKU不存在", 404));
        var goodsIds = skus.Values.Select(s => s.GoodsId).Distinct().ToList();
        var goods = await dbContext.ShopGoods.Where(g => goodsIds.Contains(g.Id)).ToDictionaryAsync(g => g.Id);
        var lines = items.Select(i => new OrderLine(i, goods[skus[i.SKUId].GoodsId], skus[i.SKUId], skus[i.SKUId].Price)).ToList();
        for (var n = 0; n < lines.Count; n++)
        {
            var item = lines[n].Item;
            item.MarketingType = null; // 活动类型以 MarketingId 所指活动为准，不取客户端所给
            // && binds tighter than ||, so the solitaire check runs for every line of a solitaire
            // order, and otherwise only when GroupSolitaireId is set and MarketingId is not a
            // group-buy marketing. On a group-buy line that field holds the group-buy id, not a
            // solitaire.
            if ((source == OrderSource.GroupSolitaire || item.GroupSolitaireId != Guid.Empty
                    && !await dbContext.ShopMarketings.AnyAsync(m => m.Id == item.MarketingId && m.Type == ShopMarketingType.GroupBuy))
                && await SolitaireErrorAsync(userId, lines[n]) is { } solitaireError)
            {
                return ([], ResponseData<T>.Fail(solitaireError));
            }

            if (source == OrderSource.PointsMall)
            {
                var (offer, exchangeError) = await ExchangeAsync(userId, lines, lines[n]);
                if (exchangeError != null) return ([], ResponseData<T>.Fail(exchangeError));
                // Points-mall lines take the activity money and points and skip marketing pricing,
                // so their MarketingType stays null.
                lines[n] = lines[n] with { Price = offer!.Money, Points = offer.Points };
                continue;
            }

            // A null or empty MarketingId keeps the SKU's own price.
            if (lines[n].Item.MarketingId is not { } marketingId || marketingId == Guid.Empty) continue;
            var (price, error) = await dbContext.GetMarketingSkuPriceAsync(marketingId, lines[n].Sku.Id);
            if (error != null) return ([], ResponseData<T>.Fail(error));
            lines[n] = lines[n] with { Price = price };
            // The line's marketing type comes from the stored marketing, never from the request.
            lines[n].Item.MarketingType = await dbContext.ShopMarketings.Where(m => m.Id == marketingId).Select(m => m.Type).FirstAsync();
        }

        foreach (var line in lines)
        {
            var g = line.Goods;
            // Limits and MinBuy count all lines of the same goods across its SKUs, while stock
            // counts all lines of the same SKU. For example, SKU A ×2 and SKU B ×3 of one goods
            // count as 5. Comparing by reference works because each goods and SKU is loaded once
            // into the dictionaries.
            var count = lines.Where(l => l.Goods == g).Sum(l => l.Item.SKUGoodsCount);
            // Checks run in this order: off shelf, stock, minimum purchase, then purchase limits.
            // The first failure is answered.
            var error = g.Status != GoodsStatus.OnShelf ? $"商品{g.Name}已下架"
                : line.Sku.Stock < lines.Where(l => l.Sku == line.Sku).Sum(l => l.Item.SKUGoodsCount) ? $"商品{g.Name}库存不足"
                : count < g.MinBuy ? $"商品{g.Name}最少购买{g.MinBuy}件"
                : await LimitErrorAsync(userId, g, count);
            if (error != null) return ([], ResponseData<T>.Fail(error));
        }

        return (lines, null);
    }

    /// <summary>
    /// 积分商城兑换：SKU 须在启用且在时间段内的积分商城活动中，答其活动规格（按 Money 计价、按 Points 扣积分）；该规格已兑换的件数
    /// （活动时间段内未关闭的积分商城订单）加本单不超过释放数量，活动限兑（LimitCount 大于 0）时本人已兑换该活动的件数加本单不超过 LimitCount
    /// </summary>
    private async Task<(ShopPointsMallActivityGoods? Offer, string? Error)> ExchangeAsync(Guid userId, List<OrderLine> lines, OrderLine line)
    {
        var (now, skuId) = (DateTime.Now, line.Sku.Id);
        var a = await dbContext.ShopPointsMallActivities.Include(a => a.Skus)
            .FirstOrDefaultAsync(a => a.Status == Status.Enable && a.StartTime <= now && a.EndTime >= now && a.Skus.Any(s => s.SkuId == skuId));
        if (a == null) return (null, "该商品不在进行中的积分商城活动中");
        var skuIds = a.Skus.Select(s => s.SkuId).ToList();
        var taken = await dbContext.ShopOrderGoods.Where(l => skuIds.Contains(l.SkuId) && l.Order.TotalOrder.Source == OrderSource.PointsMall
                && l.Order.Status != OrderStatus.Closed && l.Order.CreationTime >= a.StartTime && l.Order.CreationTime <= a.EndTime)
            .Select(l => new { l.SkuId, l.Order.TotalOrder.UserId, l.Count }).ToListAsync();
        var count = (Guid sku) => lines.Where(l => l.Sku.Id == sku).Sum(l => l.Item.SKUGoodsCount);
        var offer = a.Skus.First(s => s.SkuId == skuId);
        // The release cap counts every user's unclosed points-mall orders in the activity window.
        // For example, ReleaseCount 10 with 7 taken refuses an order for 4.
        if (taken.Where(t => t.SkuId == skuId).Sum(t => t.Count) + count(skuId) > offer.ReleaseCount) return (null, $"商品{line.Goods.Name}可兑换数量不足");
        // The per-person limit sums this user's earlier exchanges over every SKU of the activity,
        // plus this order's quantity of all those SKUs.
        if (a.LimitCount > 0 && taken.Where(t => t.UserId == userId).Sum(t => t.Count) + skuIds.Sum(count) > a.LimitCount)
        {
            return (null, $"积分商城活动{a.Name}每人限兑{a.LimitCount}件");
        }

        return (offer, null);
    }

    /// <summary>
    /// 接龙订单的行：GroupSolitaireId 须指向存在、启用、在时间段内且含该 SKU 的接龙，接龙须公开或团长为下单人本人或其直属邀请人；否则答提示
    /// </summary>
    private async Task<string?> SolitaireErrorAsync(Guid userId, OrderLine line)
    {
        var now = DateTime.Now;
        var s = await dbContext.ShopGroupSolitaires.FindAsync(line.Item.GroupSolitaireId);
        // A private solitaire the buyer may not see answers the same text as a missing one.
        return s == null ? "接龙不存在"
            : s.Status != Status.Enable ? "接龙已禁用"
            : s.StartTime > now || s.EndTime < now ? "接龙未在进行中"
            : !s.IsPublic && s.UserId != userId
              && !await dbContext.DistributionUserRelationships.AnyAsync(r => r.UserId == userId && r.Layer == 1 && r.InviterId == s.UserId) ? "接龙不存在"
            : !s.SkuIds.Contains(line.Sku.Id) ? "该商品不在接龙中" : null;
    }

    /// <summary>
    /// 限购：单次最多 LimitCount 件；单人 LimitTime 天内最多 LimitCount 件；单人 LimitTime 天内只能买 1 次（未关闭的订单计入）
    /// </summary>
    private async Task<string?> LimitErrorAsync(Guid userId, ShopGoods g, int count)
    {
        // A single-max limit only looks at this order's quantity, with no history read.
        if (g.LimitPurchaseType == LimitPurchaseType.SingleMax) return count > g.LimitCount ? $"商品{g.Name}单次最多购买{g.LimitCount}件" : null;
        if (g.LimitPurchaseType == LimitPurchaseType.NoLimit) return null;
        // Orders created within the last LimitTime days count. With LimitTime 7, that is the past
        // 7 days.
        var since = DateTime.Now.AddDays(-g.LimitTime);
        var bought = await dbContext.ShopOrderGoods
            .Where(l => l.GoodsId == g.Id && l.Order.TotalOrder.UserId == userId && l.Order.Status != OrderStatus.Closed && l.Order.CreationTime >= since)
            .Select(l => l.Count).ToListAsync();
        // Any unclosed order line for the goods in the window refuses, whatever its quantity.
        if (g.LimitPurchaseType == LimitPurchaseType.OnceInDays) return bought.Count > 0 ? $"商品{g.Name}{g.LimitTime}天内只能购买1次" : null;
        // Earlier quantities in the window plus this order must stay within LimitCount.
        return bought.Sum() + count > g.LimitCount ? $"商品{g.Name}{g.LimitTime}天内限购{g.LimitCount}件" : null;
    }

    /// <summary>
    /// 计价（订单金额只在此处计算）：行金额为单价×数量；优惠券优惠 discount 按 couponWeights（券适用的行的金额）、积分抵扣按行金额分摊到各行（另加积分商城兑换的积分）；
    /// 商品行按供应商分成子订单，快递时子订单邮费为其商品固定邮费的最大值（包邮与运费模板为 0），自提无邮费；再汇总子订单与总订单。
    /// 拒绝时返回提示
    /// </summary>
    private static string? Price(ShopTotalOrder total, List<OrderLine> lines, CreateShopOrderRequestDto input, decimal discount, List<decimal> couponWeights)
    {
        var amounts = Amounts(lines);
        // Points become money at 100 per yuan, so 250 points deduct 2.5.
        var pointsMoney = (decimal)input.UsedPoints / PointsPerYuan;
        // Coupon plus points together may not exceed the goods amount. Otherwise the paid amount
        // would go below zero.
        if (discount + pointsMoney > amounts.Sum()) return "积分抵扣金额不能超过商品金额";
        // The coupon discount is split by the coupon weights. Points and their money are split by
        // line amount.
        var (discounts, points, pointsMoneys) = (Split(discount, couponWeights), Split(input.UsedPoints, amounts, 0), Split(pointsMoney, amounts));
        var goods = lines.Select((l, i) => new ShopOrderGoods
        {
            Id = Guid.NewGuid(), GoodsId = l.Goods.Id, SkuId = l.Sku.Id, SkuCode = l.Sku.Code, GoodsName = l.Goods.Name, SkuName = l.Sku.Name,
            SkuThumb = l.Sku.Thumb, Specifications = l.Sku.Specifications, Title = l.Sku.Title, Type = l.Goods.Type, IsGift = l.Goods.IsGift,
            ReduceStockType = l.Goods.ReduceStockType, Price = l.Price, Count = l.Item.SKUGoodsCount, PromotionMoney = discounts[i],
            UsedPoints = (int)points[i] + l.Points * l.Item.SKUGoodsCount, PointsDeductionMoney = pointsMoneys[i], RealPayMoney = amounts[i] - discounts[i] - pointsMoneys[i],
            MarketingId = l.Item.MarketingId, MarketingType = l.Item.MarketingType,
            GroupSolitaireId = l.Item.GroupSolitaireId == Guid.Empty ? null : l.Item.GroupSolitaireId
        }).ToList();
        // One sub-order per supplier, in order of first appearance. Its number is the total order
        // number plus a two-digit index: 01, 02 and so on.
        total.Orders = lines.Select((l, i) => (Goods: l.Goods, Line: goods[i])).GroupBy(x => x.Goods.SupplierId).Select((group, n) => new ShopOrder
        {
            Id = Guid.NewGuid(), TotalOrder = total, OrderNo = $"{total.TotalOrderNo}{n + 1:D2}", SupplierId = group.Key, Status = OrderStatus.WaitPay,
            PaymentStatus = PaymentStatus.Unpaid, CreationTime = total.CreationTime, Goods = group.Select(x => x.Line).ToList(),
            DeliveryMoney = input.DeliveryType == DeliveryType.Express
                ? group.Max(x => x.Goods.PostageType == PostageType.Fixed ? x.Goods.FixedPostage ?? 0 : 0) : 0
        }).ToList();
        total.Recount();
        return null;
    }

    private static List<decimal> Amounts(List<OrderLine> lines) => lines.Select(l => l.Price * l.Item.SKUGoodsCount).ToList();

    /// <summary>
    /// 使用用户优惠券（未给时无优惠）：答优惠金额、各行分摊权重（券适用的行为行金额，其余为 0），不能用时答提示
    /// </summary>
    private async Task<(decimal Discount, List<decimal> Weights, string? Error)> UseCouponAsync(Guid userId, Guid userCouponId, List<OrderLine> lines)
    {
        var amounts = Amounts(lines);
        // Without a coupon the weights are the plain line amounts and the discount is 0.
        if (userCouponId == Guid.Empty) return (0, amounts, null);
        var (discount, error) = await dbContext.UseUserCouponAsync(userCouponId, userId, lines.Select((l, i) => (l.Goods.Id, l.Sku.Id, amounts[i])).ToList());
        if (error != null) return (0, amounts, error);
        var coupon = (await dbContext.ShopCoupons.FindAsync((await dbContext.ShopUserCoupons.FindAsync(userCouponId))!.CouponId))!;
        // Only lines the coupon applies to carry weight. With lines of 100 and 50 and a coupon
        // valid only for the first, a 10 discount falls wholly on the first line.
        return (discount, amounts.Select((a, i) => coupon.AppliesTo(lines[i].Sku.Id) ? a : 0).ToList(), null);
    }

    private IQueryable<ShopTotalOrder> Mine(Guid userId, string siteCode, string channelCode, OrderCategory category) => dbContext.TotalOrders()
        .Where(t => t.UserId == userId && !t.IsDeleted && t.SiteCode == siteCode && t.ChannelCode == channelCode && t.Category == category);

    private async Task<ResponseData<UpdateShopOrderStatusResponseDto>> SavedAsync(string? refused)
    {
        if (refused != null) return ResponseData<UpdateShopOrderStatusResponseDto>.Fail(refused);
        await dbContext.SaveChangesAsync();
        return ResponseData<UpdateShopOrderStatusResponseDto>.Success(new UpdateShopOrderStatusResponseDto { Result = true });
    }

    private static GetTotalOrderInfoResponseDto ToInfo(ShopTotalOrder t) => new()
    {
        Id = t.Id, TotalOrderNo = t.TotalOrderNo, Type = t.Type, Status = t.Status, PaymentStatus = t.PaymentStatus,
        AfterSaleStatus = t.Orders.Select(o => o.AfterSaleStatus).FirstOrDefault(s => s != AfterSaleStatus.None), DeliveryType = t.DeliveryType,
        TotalAmount = t.TotalAmount, DeliveryMoney = t.DeliveryMoney, PromotionMoney = t.PromotionMoney, PointsDeductionMoney = t.PointsDeductionMoney,
        UsedPoints = t.UsedPoints, TotalPayMoney = t.TotalPayMoney, CreateTime = t.CreationTime, PayDate = t.PayDate, ShopOrderAddress = t.ToAddress(),
        ShopOrder = t.Orders.OrderBy(o => o.OrderNo).Select(o => new ShopOrderInfoDto
        {
            Id = o.Id, OrderNo = o.OrderNo, TotalPayMoney = o.TotalPayMoney, AfterSaleStatus = o.AfterSaleStatus, Status = o.Status, Message = t.Message!,
            Remark = o.Remark!, UsedPoints = o.UsedPoints, Type = t.Type, ShopOrderGoods = o.Goods.Select(g => g.ToGoodsDto(o.Status)).ToList()
        }).ToList()
    };
}
