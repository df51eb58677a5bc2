/*
 * Shop-front LinkedMall service. CreateAsync turns lines of a total order into a LinkedMall
 * distribution order and stores it with one local sub-order per line. The two create methods
 * differ only in which id they answer. Refund steps find the user's sub-order or refund through
 * SubAsync or RefundAsync, then check the rules shared with mall after-sales. They then call
 * LinkedMall, change local state and save through SavedAsync. The order list pages the user's
 * orders into text fields.
 */
using LinkedMall;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.LinkedMall.Dto.Admin;
using QuaviNia.XTime.Shop.Order;
using QuaviNia.XTime.Shop.Shop.Dto.LinkedMall;
using QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using static QuaviNia.XTime.Shop.Order.ShopAfterSalesExtensions;

namespace QuaviNia.XTime.Shop.Shop;

/// <summary>
/// 天猫分销（LinkedMall）商城端：行政区划；为总订单的 SKU 与收货地址在 LinkedMall 下由代订单（带跳转或经接口）并存为本地的由代订单；确认出款；
/// 子单退款（可选原因、申请、取消、提交退货物流）；用户的由代订单列表
/// </summary>
public class ShopLinkedMallAppService(ShopDbContext dbContext, LinkedMallClient linkedMall) : ApplicationService, IShopLinkedMallAppService
{
    /// <summary>
    /// Answer used whenever LinkedMall returns nothing for a call.
    /// </summary>
    private const string Unknown = "LinkedMall 无此单据";

    /// <summary>
    /// 由代子单的状态对应的商城订单状态（据此按售后的规则给出可申请的售后）：已付款未发货、已发货、已完成；其余不能售后
    /// </summary>
    private static readonly Dictionary<LinkedMallOrderStatus, OrderStatus> AsOrderStatus = new()
    {
        [LinkedMallOrderStatus.Paid] = OrderStatus.WaitDelivery, [LinkedMallOrderStatus.Shipped] = OrderStatus.WaitReceive,
        [LinkedMallOrderStatus.Finished] = OrderStatus.Finished
    };

    /// <summary>
    /// 下级行政区划（LinkedMall 的；code 为空时为根 "1" 的下级，即省份）
    /// </summary>
    public async Task<ResponseData<object>> QueryChildDivisionCodeByIdAsync(string code) =>
        ResponseData<object>.Success(await linkedMall.QueryChildDivisionCodeByIdAsync(string.IsNullOrWhiteSpace(code) ? LinkedMallClient.Root : code));

    /// <summary>
    /// 下由代订单，答 LinkedMall 的下单跳转地址
    /// </summary>
    public Task<ResponseData<string>> RenderDistributionOrderAsync(CreateDistributionOrderRequestDto input) => CreateAsync(input, o => o.RenderUrl);

    /// <summary>
    /// 下由代订单，答打款运单Id（确认出款、按运单查询订单用它）
    /// </summary>
    public Task<ResponseData<string>> ApplyCreateDistributionOrderAsync(CreateDistributionOrderRequestDto input) => CreateAsync(input, o => o.DistributionTradeId);

    /// <summary>
    /// 确认出款：待付款且未确认过出款的由代订单交 LinkedMall 出款，答其状态（处理中）；出款结果由 LinkedMall 的同步分销状态回写
    /// </summary>
    public async Task<ResponseData<string>> ConfirmDisburse4DistributionAsync(string DistributionTradeId)
    {
        // Looks the order up by trade id alone.
        var order = await dbContext.ShopLinkedMallOrders.FirstOrDefaultAsync(o => o.DistributionTradeId == DistributionTradeId);
        if (order == null) return ResponseData<string>.Fail("由代订单不存在", 404);
        // DisburseTime marks an earlier confirmation, so a second call is refused while the order
        // still waits for its result.
        if (order.OrderStatus != LinkedMallOrderStatus.WaitPay || order.DisburseTime != null) return ResponseData<string>.Fail("由代订单不在待出款状态");
        // When LinkedMall returns no state, the answer is 404 and DisburseTime stays unset, so
        // confirmation can be tried again.
        if (await linkedMall.ConfirmDisburse4DistributionAsync(DistributionTradeId) is not { } state) return ResponseData<string>.Fail(Unknown, 404);
        order.DisburseTime = DateTime.Now;
        return await SavedAsync(state);
    }

    /// <summary>
    /// 申请退款前：子单的状态须允许该售后类型与货物状态，且不在退款中；答适用于该货物状态的售后原因（与商城售后同一张原因表）
    /// </summary>
    public async Task<ResponseData<List<AfterSalesReasonResponseDto>>> InitApplyRefund4DistributionAsync(InitApplyRefund4DistributionRequestDto input)
    {
        // Only the failure is used here; the sub-order itself is not needed.
        var (_, fail) = await SubAsync<List<AfterSalesReasonResponseDto>>(input.MainDistributionOrderId, input.SubDistributionOrderId, input.AfterSaleType, input.AfterSaleGoodsStatus);
        return fail ?? ResponseData<List<AfterSalesReasonResponseDto>>.Success(ReasonsFor(input.AfterSaleGoodsStatus));
    }

    /// <summary>
    /// 申请退款：规则同申请前；原因须适用于该货物状态（须上传凭证、须填写说明的原因要有图片、说明），数量 1 至购买数量减去已退款完成的数量；
    /// 售后单价未给时取子单单价；交 LinkedMall 后记为申请中，答售后（维权）Id
    /// </summary>
    public async Task<ResponseData<string>> ApplyRefund4DistributionAsync(ApplyRefund4DistributionRequestDto input)
    {
        var (sub, fail) = await SubAsync<string>(input.MainDistributionOrderId, input.SubDistributionOrderId, input.AfterSaleType, input.AfterSaleGoodsStatus);
        if (fail != null) return fail;
        // Counts only finished refunds of this sub-order. For example, with 5 bought and finished
        // refunds of 2, done is 2 for the count check.
        var done = await dbContext.ShopLinkedMallRefunds.Where(r => r.SubOrderId == sub!.Id && r.Status == AfterSaleStatus.Finished).SumAsync(r => r.SkuCount);
        // Reason checks come first and then the count, and the first refusal found is answered.
        var refused = ReasonRefused(input.AfterSaleGoodsStatus, input.ReasonTextId, input.Images, input.Message)
            ?? (input.SkuCount < 1 ? "退款数量须在1至购买数量之间" : CountRefused(input.SkuCount, sub!.Number, done));
        if (refused != null) return ResponseData<string>.Fail(refused);

        // A non-positive CostPrice falls back to the sub-order price. The amount sent is the unit
        // price times the count; for example, 12.50 × 3 gives 37.50.
        var price = input.CostPrice > 0 ? input.CostPrice : sub!.Price;
        // LinkedMall is called before anything is stored locally, and the dispute id it returns is
        // stored.
        var disputeId = await linkedMall.ApplyRefund4DistributionAsync(sub!.SubDistributionOrderId, input.SkuCount, price * input.SkuCount);
        // A Guid.Empty after-sale order id is stored as null, and null images become an empty
        // list.
        dbContext.ShopLinkedMallRefunds.Add(new ShopLinkedMallRefund
        {
            SubOrderId = sub.Id, DisputeId = disputeId, AfterSaleOrderId = input.AfterSaleOrderId == Guid.Empty ? null : input.AfterSaleOrderId,
            AfterSaleType = input.AfterSaleType, AfterSaleGoodsStatus = input.AfterSaleGoodsStatus, Status = AfterSaleStatus.Applying, ReasonTextId = input.ReasonTextId,
            Message = input.Message, Images = input.Images ?? [], SkuCount = input.SkuCount, CostPrice = price, CreationTime = DateTime.Now
        });
        return await SavedAsync(disputeId.ToString());
    }

    /// <summary>
    /// 取消退款：申请中或处理中的退款（未给售后Id时为子单最近的一笔）交 LinkedMall 取消，记为关闭，答其状态
    /// </summary>
    public async Task<ResponseData<string>> CancelRefund4DistributionAsync(CancelRefund4DistributionRequestDto input)
    {
        var (refund, fail) = await RefundAsync(input.MainDistributionOrderId, input.SubDistributionOrderId, input.DisputeId);
        if (fail != null) return fail;
        // Only Applying or Processing refunds can be cancelled.
        if (refund!.Status is not (AfterSaleStatus.Applying or AfterSaleStatus.Processing)) return ResponseData<string>.Fail("退款当前状态不能取消");
        // When LinkedMall returns no state, the refund keeps its status.
        if (await linkedMall.CancelRefund4DistributionAsync(refund.DisputeId) is not { } state) return ResponseData<string>.Fail(Unknown, 404);
        refund.Status = AfterSaleStatus.Closed;
        return await SavedAsync(state);
    }

    /// <summary>
    /// 提交退货物流：LinkedMall 已同意（处理中）的退货退款或换货、尚未寄回的，物流公司取自物流公司表；货物状态转已寄回，答其状态
    /// </summary>
    public async Task<ResponseData<string>> SubmitReturnGoodLogistics4DistributionAsync(SubmitReturnGoodLogistics4DistributionRequestDto input)
    {
        // An empty or whitespace logistics number is refused before any lookup.
        if (string.IsNullOrWhiteSpace(input.LogisticsNo)) return ResponseData<string>.Fail("物流单号不能为空");
        var (refund, fail) = await RefundAsync(input.MainDistributionOrderId, input.SubDistributionOrderId, input.DisputeId);
        if (fail != null) return fail;
        // Needs a Processing refund of a type other than refund-only, with no logistics number
        // yet, so logistics can be submitted only once.
        if (refund!.Status != AfterSaleStatus.Processing || refund.AfterSaleType == AfterSaleType.RefundOnly || refund.LogisticsNo != null)
        {
            return ResponseData<string>.Fail("退款当前状态不能提交退货物流");
        }

        // LinkedMall receives the company code from the local logistics company table.
        if (await dbContext.ShopLogisticsCompanies.FindAsync(input.LogisticsId) is not { } company) return ResponseData<string>.Fail("物流公司不存在", 404);
        if (await linkedMall.SubmitReturnGoodLogistics4DistributionAsync(refund.DisputeId, company.Code, input.LogisticsNo) is not { } state)
        {
            return ResponseData<string>.Fail(Unknown, 404);
        }

        (refund.LogisticsId, refund.LogisticsNo, refund.AfterSaleGoodsStatus) = (company.Id, input.LogisticsNo, AfterSaleGoodsStatus.Returned);
        // Company, number and the Returned goods status are all saved together.
        return await SavedAsync(state);
    }

    /// <summary>
    /// 登录用户的由代订单（新的在前）：按订单状态、物流状态、主分销订单Id（一次至多 20 个）、打款运单筛选
    /// </summary>
    public async Task<ResponseData<object>> QueryOrderList4DistributionAsync(QueryOrderList4DistributionRequestDto input)
    {
        // Only the signed-in user's own orders are listed.
        if (CurrentUser.Id is not { } userId) return ResponseData<object>.Fail("请先登录", 401);
        var ids = input.OrderList ?? [];
        // More than 20 ids is refused. An empty list means no id filter.
        if (ids.Count > 20) return ResponseData<object>.Fail("分销单id一次不能超过20个");
        // Each null filter is skipped inside the query itself.
        var query = dbContext.ShopLinkedMallOrders.Where(o => o.UserId == userId && (input.OrderStatus == null || o.OrderStatus == input.OrderStatus)
            && (input.LogisticsStatus == null || o.LogisticsStatus == input.LogisticsStatus) && (ids.Count == 0 || ids.Contains(o.MainDistributionOrderId))
            && (input.DistributionTradeId == null || o.DistributionTradeId == input.DistributionTradeId));
        // Newest first, with sub-orders included for the mapping below.
        var page = await query.Include(o => o.SubOrders).OrderByDescending(o => o.CreationTime).PageAsync(input);
        // Dates, amounts and statuses become text: amounts get two decimals (12.5 becomes
        // "12.50"), and statuses become their numbers through Code.
        return ResponseData<object>.Success(new PagedResultDto<MainDistributionOrderInfo>(page.TotalCount, page.Items.Select(o => new MainDistributionOrderInfo
        {
            createDate = $"{o.CreationTime:yyyy-MM-dd HH:mm:ss}", logisticsStatus = Code(o.LogisticsStatus), mainDistributionOrderId = o.MainDistributionOrderId,
            orderAmount = $"{o.Amount:0.00}", orderStatus = Code(o.OrderStatus),
            subOrderList = o.SubOrders.Select(s => new SubDistributionOrderInfo
            {
                itemId = s.LMItemId, itemPic = s.ItemPic!, itemPriceList = [new ItemPrice { fundAmountMoney = $"{s.Price:0.00}" }], itemTitle = s.ItemTitle,
                number = $"{s.Number}", orderStatus = Code(s.OrderStatus), skuId = $"{s.LMSkuId}", skuName = s.SkuName!,
                subDistributionOrderId = s.SubDistributionOrderId, logisticsStatus = Code(s.LogisticsStatus)
            }).ToList()
        }).ToList()));
    }

    /// <summary>
    /// A null status gives null. Otherwise the enum's underlying number is given as text; for
    /// example, a member with value 3 gives "3".
    /// </summary>
    private static string Code(System.Enum? status) => status == null ? null! : $"{Convert.ToInt32(status)}";

    /// <summary>
    /// Saves every pending change, then answers success with the given text.
    /// </summary>
    private async Task<ResponseData<string>> SavedAsync(string answer)
    {
        await dbContext.SaveChangesAsync();
        return ResponseData<string>.Success(answer);
    }

    /// <summary>
    /// 下由代订单：总订单按编号（给了用户或已登录时须是其订单）且未下过由代订单，所给 SKU 须是该订单未关闭的子订单的商品行且商品是 LinkedMall 商品；数量取商品行，单价取 SKU 成本价；
    /// 收货地址取请求的，未给的取总订单的收货地址；存为待付款
    /// </summary>
    private async Task<ResponseData<string>> CreateAsync(CreateDistributionOrderRequestDto input, Func<LmOrder, string> answer)
    {
        // An explicit UserId wins over the signed-in user. With neither, the total order is found
        // by its number alone.
        var userId = input.UserId ?? CurrentUser.Id;
        var total = await dbContext.TotalOrders().FirstOrDefaultAsync(t => t.TotalOrderNo == input.TotalNo && (userId == null || t.UserId == userId));
        if (total == null) return ResponseData<string>.Fail(ShopOrderExtensions.OrderNotFound, 404);
        // Duplicate SKU ids collapse into one.
        var skuIds = (input.GoodSkuInfo ?? []).Select(s => s.SkuId).Distinct().ToList();
        // One line per SKU across all of the total order's orders. When a SKU appears in several
        // lines, only the first is used.
        var lines = total.Orders.SelectMany(o => o.Goods).Where(g => skuIds.Contains(g.SkuId)).DistinctBy(g => g.SkuId).ToList();
        // An empty request, or any SKU not in the order, is refused. For example, 3 SKU ids with
        // only 2 matching lines is refused.
        if (skuIds.Count == 0 || lines.Count < skuIds.Count) return ResponseData<string>.Fail("分销商品须是该订单的商品");
        // Any matched line whose order is closed refuses the whole request.
        if (lines.Any(g => g.Order.Status == OrderStatus.Closed)) return ResponseData<string>.Fail("订单已关闭");
        // A total order can have only one distribution order.
        if (await dbContext.ShopLinkedMallOrders.AnyAsync(o => o.TotalOrderId == total.Id)) return ResponseData<string>.Fail("该订单已下过由代订单");
        // Maps each SKU id to its LM SKU id, cost price and goods LM item id.
        var skus = await dbContext.ShopGoodsSkus.Where(s => skuIds.Contains(s.Id))
            .Join(dbContext.ShopGoods, s => s.GoodsId, g => g.Id, (s, g) => new { s.Id, s.LMSkuId, s.CostPrice, g.LMItemId }).ToDictionaryAsync(s => s.Id);
        // The first line whose goods has no LM item id refuses the request, naming that goods.
        if (lines.FirstOrDefault(g => string.IsNullOrEmpty(skus[g.SkuId].LMItemId)) is { } other) return ResponseData<string>.Fail($"商品{other.GoodsName}不是天猫分销商品");

        // Province, city and county each fall back to the total order's value on their own.
        var (province, city, county) = (input.ProvinceName ?? total.ProvinceName, input.CityName ?? total.CityName, input.CountyName ?? total.CountyName);
        // The quantity is the line count, and the price is the SKU cost price rather than the sale
        // price.
        var lm = await linkedMall.CreateDistributionOrderAsync(total.TotalOrderNo, lines.Select(g => new LmOrderLine(skus[g.SkuId].LMItemId!, skus[g.SkuId].LMSkuId,
            g.GoodsName, g.SkuName, g.SkuThumb, skus[g.SkuId].CostPrice, g.Count)).ToList(), province, city, county);
        // Amount sums price × number over LinkedMall's returned lines; for example, 10.00×2 +
        // 5.00×1 gives 25.00. Zip pairs local lines with returned lines by position, so both lists
        // must be in the same order.
        dbContext.ShopLinkedMallOrders.Add(new ShopLinkedMallOrder
        {
            UserId = total.UserId, TotalOrderId = total.Id, TotalOrderNo = total.TotalOrderNo, MainDistributionOrderId = lm.MainDistributionOrderId,
            DistributionTradeId = lm.DistributionTradeId, OrderStatus = LinkedMallOrderStatus.WaitPay, Amount = lm.Lines.Sum(l => l.Price * l.Number),
            UserName = input.UserName ?? total.ReceiveName, Mobile = input.Mobile ?? total.ReceiveMobile, ProvinceName = province, CityName = city, CountyName = county,
            Address = input.Address ?? total.ReceiveAddress, DivisionCode = lm.DivisionCode, CreationTime = DateTime.Now,
            SubOrders = lines.Zip(lm.Lines, (g, l) => new ShopLinkedMallSubOrder
            {
                SubDistributionOrderId = l.SubDistributionOrderId, OrderGoodsId = g.Id, SkuId = g.SkuId, LMItemId = l.LmItemId, LMSkuId = l.SkuId, ItemTitle = l.ItemTitle,
                SkuName = l.SkuName, ItemPic = l.ItemPic, Price = l.Price, Number = l.Number
            }).ToList()
        });
        // The answer selector picks RenderUrl or DistributionTradeId from the created order.
        return await SavedAsync(answer(lm));
    }

    /// <summary>
    /// 可申请退款的子单：须存在且是登录用户的，状态允许该售后类型与货物状态，且没有申请中或处理中的退款
    /// </summary>
    private async Task<(ShopLinkedMallSubOrder? Sub, ResponseData<T>? Fail)> SubAsync<T>(string mainId, string subId, AfterSaleType type, AfterSaleGoodsStatus goodsStatus)
    {
        // The sub id and main id must match together, for the signed-in user only. Another user's
        // ids answer 404.
        var sub = await dbContext.ShopLinkedMallSubOrders.FirstOrDefaultAsync(s => s.SubDistributionOrderId == subId && s.Order.MainDistributionOrderId == mainId
            && s.Order.UserId == CurrentUser.Id);
        if (sub == null) return (null, ResponseData<T>.Fail("由代子单不存在", 404));
        // Maps the sub-order status to a mall order status, with unmapped statuses counting as
        // Closed; for example, Shipped maps to WaitReceive. The requested goods status must be one
        // that GoodsStatuses allows for that status and type.
        if (!GoodsStatuses(AsOrderStatus.GetValueOrDefault(sub.OrderStatus, OrderStatus.Closed), type).Contains(goodsStatus))
        {
            return (null, ResponseData<T>.Fail("子单当前状态不能申请该售后"));
        }

        // Each sub-order can have only one open refund, so any Applying or Processing refund
        // refuses the request.
        return await dbContext.ShopLinkedMallRefunds.AnyAsync(r => r.SubOrderId == sub.Id && (r.Status == AfterSaleStatus.Applying || r.Status == AfterSaleStatus.Processing))
            ? (null, ResponseData<T>.Fail("该子单已在退款中")) : (sub, null);
    }

    /// <summary>
    /// 登录用户的子单的退款：给了售后Id时为该笔，否则为最近的一笔
    /// </summary>
    private async Task<(ShopLinkedMallRefund? Refund, ResponseData<string>? Fail)> RefundAsync(string mainId, string subId, long? disputeId)
    {
        // A null disputeId picks the sub-order's newest refund by CreationTime.
        var refund = await dbContext.ShopLinkedMallRefunds.Where(r => r.SubOrder.SubDistributionOrderId == subId && r.SubOrder.Order.MainDistributionOrderId == mainId
            && r.SubOrder.Order.UserId == CurrentUser.Id && (disputeId == null || r.DisputeId == disputeId)).OrderByDescending(r => r.CreationTime).FirstOrDefaultAsync();
        return refund == null ? (null, ResponseData<string>.Fail("退款单不存在", 404)) : (refund, null);
    }
}
