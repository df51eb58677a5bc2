/*
 * Manages orders in the back office, one sub-order (ShopOrder) at a time, each linked to its
 * TotalOrder. Reads start from Orders(), which loads the total order, goods and logistics, then go
 * through Filter and PageAsync. PageAsync sorts and pages, fetches user names once per page, and
 * maps each row through ToPageDto and a projection the caller supplies. Writes load the order,
 * change it, and save through SavedAsync or SaveChangesAsync. Status changes go through MoveAsync,
 * and each refusal returns before any save.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Common.Dto.Request;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Order.Dto.Admin;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using static QuaviNia.XTime.Shop.Goods.ShopGoodsMapping;
using static QuaviNia.XTime.Shop.Order.ShopOrderExtensions;
using OrderCreateUpdateResponseDto = QuaviNia.XTime.Shop.Shop.Dto.OrderCreateUpdateResponseDto;
using OrdersDto = QuaviNia.XTime.Shop.Shop.Dto.OrdersDto;

namespace QuaviNia.XTime.Shop.Order;

/// <summary>
/// 订单管理（后台，以子订单为单位）：分页、详情、发货等状态修改（发货需运单）、备注、待付款改价、改地址、关闭（退回库存与积分）、某用户的订单
/// </summary>
public class ShopOrdersAdminAppService(ShopDbContext dbContext) : ApplicationService, IShopOrdersAdminAppService
{
    public async Task<ResponseData<PagedResultDto<OrdersPageResponseDto>>> GetOrdersPageAsync(OrdersPageRequestDto input)
    {
        // The order category must always match. Site and channel are checked on the total order.
        var query = Orders().Where(o => o.TotalOrder.SiteCode == input.SiteCode && o.TotalOrder.ChannelCode == input.ChannelCode
                                        && o.TotalOrder.Category == input.OrderCategory);
        if (input.Type != null) query = query.Where(o => o.TotalOrder.Type == input.Type);
        // No preset range is passed, so only the start and end dates feed DateRange.
        var range = DateRange(input.OrderCreateDateStart, input.OrderCreateDateEnd, null);
        // The admin page returns OrdersPageResponseDto directly, so the projection is identity.
        return await PageAsync(Filter(query, input.DeliveryType, input.Status, input.Keyword, input.SearchType, range), input, o => o);
    }

    public async Task<ResponseData<OrderCreateUpdateResponseDto>> UpdateOrderStatusAsync(Guid orderId, UpdateOrderStatusRequestDto input)
    {
        var order = await dbContext.FindOrderAsync(orderId);
        if (order == null) return ResponseData<OrderCreateUpdateResponseDto>.Fail(OrderNotFound, 404);
        // Waybills with a blank number are dropped before the check. For example, two entries with
        // one blank save a single waybill.
        var waybills = input.OrderLogistics?.Where(l => !string.IsNullOrWhiteSpace(l.LogisticsNo)).ToList() ?? [];
        // This check runs before MoveAsync, so a refused shipment leaves the status unchanged.
        if (input.OrderStatus == OrderStatus.WaitReceive && waybills.Count == 0) return ResponseData<OrderCreateUpdateResponseDto>.Fail("发货需填写运单号");
        // MoveAsync returns null on success and a failure response otherwise.
        if (await MoveAsync<OrderCreateUpdateResponseDto>(order, input.OrderStatus) is { } fail) return fail;
        if (input.OrderStatus == OrderStatus.WaitReceive)
        {
            // Waybills are stored only when moving to WaitReceive. For any other status,
            // OrderLogistics is ignored.
            dbContext.ShopOrderLogistics.AddRange(waybills.Select(l => new ShopOrderLogistics
            {
                Id = Guid.NewGuid(), OrderId = order.Id, LogisticsId = l.LogisticsId, LogisticsNo = l.LogisticsNo, CreationTime = DateTime.Now
            }));
        }

        return await SavedAsync();
    }

    public async Task<ResponseData<OrderCreateUpdateResponseDto>> UpdateOrderRemarkAsync(Guid orderId, UpdateOrderRemarkRequestDto input)
    {
        // A remark can be set in any status. A plain FindAsync is used because only Remark
        // changes.
        var order = await dbContext.ShopOrders.FindAsync(orderId);
        if (order == null) return ResponseData<OrderCreateUpdateResponseDto>.Fail(OrderNotFound, 404);
        order.Remark = input.Remark;
        return await SavedAsync();
    }

    public async Task<ResponseData<OrderCreateUpdateResponseDto>> UpdateOrderPriceAsync(Guid orderId, UpdateOrderPriceRequestDto input)
    {
        var order = await dbContext.FindOrderAsync(orderId);
        if (order == null) return ResponseData<OrderCreateUpdateResponseDto>.Fail(OrderNotFound, 404);
        if (order.Status != OrderStatus.WaitPay) return ResponseData<OrderCreateUpdateResponseDto>.Fail("只能修改待付款订单的价格");
        // The difference between the requested total and the current total is divided among the
        // goods lines by Split, using each line's RealPayMoney. Shares line up with order.Goods by
        // index. For example, going from 100 to 90 splits -10 across the lines.
        var shares = Split(input.TotalPayMoney - order.TotalPayMoney, order.Goods.Select(g => g.RealPayMoney).ToList());
        for (var i = 0; i < shares.Count; i++)
        {
            // AdjustMoney adds up, so repeated price changes stack on the same line.
            order.Goods[i].AdjustMoney += shares[i];
            order.Goods[i].RealPayMoney += shares[i];
        }

        // Recount runs after every line has changed, so it sees the final line values.
        order.TotalOrder.Recount();
        return await SavedAsync();
    }

    /// <summary>
    /// A missing order becomes a null TotalOrder, which is passed on to ChangeAddressAsync.
    /// </summary>
    public async Task<ResponseData<OrderCreateUpdateResponseDto>> UpdateOrderAddressAsync(Guid orderId, UpdateOrderAddressRequestDto input) =>
        await dbContext.ChangeAddressAsync((await dbContext.FindOrderAsync(orderId))?.TotalOrder, input);

    public async Task<ResponseData<OrdersDto>> GetOrderAsync(Guid orderId)
    {
        var o = await dbContext.FindOrderAsync(orderId);
        if (o == null) return ResponseData<OrdersDto>.Fail(OrderNotFound, 404);
        var t = o.TotalOrder;
        // AdjustBeforeMoney removes the adjustment and the delivery fee from the paid amount. For
        // example, a payment of 120 with an adjustment of -10 and delivery of 8 gives 122. Dates
        // that are not set come back as default(DateTime).
        return ResponseData<OrdersDto>.Success(new OrdersDto
        {
            OrderId = o.Id, OrderNo = o.OrderNo, TradeNo = t.TradeNo!, CreateTime = o.CreationTime, CloseTime = o.CloseTime ?? default, UserId = t.UserId,
            UserName = (await dbContext.UserNamesAsync([t.UserId])).GetValueOrDefault(t.UserId)!, ReceiveName = t.ReceiveName, ReceiveMobile = t.ReceiveMobile,
            ReceiveAddress = FullAddress(t), ProvinceId = t.ProvinceId, CityId = t.CityId, CountyId = t.CountyId, DeliveryType = t.DeliveryType,
            AfterSaleStatus = o.AfterSaleStatus, Status = o.Status, Type = t.Type, Message = t.Message!, Remark = o.Remark!, TotalAmount = o.TotalAmount,
            DeliveryMoney = o.DeliveryMoney, PromotionMoney = o.PromotionMoney, AdjustMoney = o.AdjustMoney,
            AdjustBeforeMoney = o.TotalPayMoney - o.AdjustMoney - o.DeliveryMoney, TotalPayMoney = o.TotalPayMoney,
            BalancePayMoney = t.PayMethod == PayMethod.Balance ? o.TotalPayMoney : 0, PointsDeductionMoney = o.PointsDeductionMoney, UsedPoints = o.UsedPoints,
            PayDate = t.PayDate ?? default, DeliveryTime = o.DeliveryTime ?? default, SignTime = o.SignTime ?? default, FinishTime = o.FinishTime ?? default,
            CurrentTime = DateTime.Now, ShopOrderGoodsDtos = o.Goods.Select(g => g.ToGoodsDto(o.Status)).ToList(), ShopOrderAddress = t.ToAddress(),
            LogisticsNo = string.Join(",", o.Logistics.Select(l => l.LogisticsNo))
        });
    }

    public async Task<ResponseData<string>> CloseOrderAsync(Guid id)
    {
        var order = await dbContext.FindOrderAsync(id);
        if (order == null) return ResponseData<string>.Fail(OrderNotFound, 404);
        // Closing goes through MoveAsync, which also returns stock. The reply carries the order
        // number.
        if (await MoveAsync<string>(order, OrderStatus.Closed) is { } fail) return fail;
        await dbContext.SaveChangesAsync();
        return ResponseData<string>.Success(order.OrderNo);
    }

    public async Task<ResponseData<PagedResultDto<UserOrdersPageResponseDto>>> GetUserOrdersPageFunctionAsync(UserOrdersPageRequestDto input)
    {
        // Unlike the admin page, this filter has no channel or category condition. Type matches on
        // the goods lines rather than on the total order.
        var query = Orders().Where(o => o.TotalOrder.SiteCode == input.SiteCode && o.TotalOrder.UserId == input.UserId);
        if (input.Type != null) query = query.Where(o => o.Goods.Any(g => g.Type == input.Type));
        // Here a preset range is passed to DateRange together with the start and end dates.
        var range = DateRange(input.OrderCreateDateStart, input.OrderCreateDateEnd, input.OrderCreateDateRange);
        // Paging values are copied into a PagingBase, and Copy maps each admin row into
        // UserOrdersPageResponseDto.
        return await PageAsync(Filter(query, input.DeliveryType, input.Status, input.Keyword, input.SearchType, range),
            new PagingBase { PageIndex = input.PageIndex, PageSize = input.PageSize }, Copy<UserOrdersPageResponseDto>);
    }

    /// <summary>
    /// Loading the total order, goods and logistics is needed because Filter, ToPageDto and the
    /// user name lookup all read them.
    /// </summary>
    private IQueryable<ShopOrder> Orders() => dbContext.ShopOrders.Include(o => o.TotalOrder).Include(o => o.Goods).Include(o => o.Logistics);

    /// <summary>
    /// 配送方式、状态、下单时间与关键字（搜索类型 1 全部、2 订单编号、3 商品名称）
    /// </summary>
    private static IQueryable<ShopOrder> Filter(IQueryable<ShopOrder> query, DeliveryType? delivery, OrderStatus? status, string? keyword, int searchType,
        (DateTime From, DateTime To) range)
    {
        var (from, to) = range;
        // Both ends of the range are inclusive.
        query = query.Where(o => o.CreationTime >= from && o.CreationTime <= to);
        if (delivery != null) query = query.Where(o => o.TotalOrder.DeliveryType == delivery);
        if (status != null) query = query.Where(o => o.Status == status);
        if (string.IsNullOrWhiteSpace(keyword)) return query;
        // && binds before ||, so searchType 2 matches only the order number, 3 matches only goods
        // names, and any other value, such as 1, matches either.
        return query.Where(o => searchType != 3 && o.OrderNo.Contains(keyword) || searchType != 2 && o.Goods.Any(g => g.GoodsName.Contains(keyword)));
    }

    private async Task<ResponseData<PagedResultDto<T>>> PageAsync<T>(IQueryable<ShopOrder> query, PagingBase paging, Func<OrdersPageResponseDto, T> map)
    {
        // Newest first, with paging applied in the database.
        var page = await query.OrderByDescending(o => o.CreationTime).PageAsync(paging);
        var names = await dbContext.UserNamesAsync(page.Items.Select(o => o.TotalOrder.UserId));
        return ResponseData<PagedResultDto<T>>.Success(new PagedResultDto<T>(page.TotalCount, page.Items.Select(o => map(ToPageDto(o, names))).ToList()));
    }

    /// <summary>
    /// 后台改状态：按允许的流转（见 ShopOrderExtensions），关闭时同时退回已扣减的库存
    /// </summary>
    private async Task<ResponseData<T>?> MoveAsync<T>(ShopOrder order, OrderStatus to)
    {
        // A non-null result is the refusal message from the status rules.
        if (await dbContext.MoveOrderAsync(order, to, false) is { } refused) return ResponseData<T>.Fail(refused);
        // Only a move to Closed changes stock. That call's result is either a failure or null.
        return to == OrderStatus.Closed ? await dbContext.ChangeOrderStockAsync<T>(order.Goods, null) : null;
    }

    private async Task<ResponseData<OrderCreateUpdateResponseDto>> SavedAsync()
    {
        await dbContext.SaveChangesAsync();
        return ResponseData<OrderCreateUpdateResponseDto>.Success(new OrderCreateUpdateResponseDto { Result = true });
    }

    private static string FullAddress(ShopTotalOrder t) => $"{t.ProvinceName}{t.CityName}{t.CountyName}{t.ReceiveAddress}";

    private static OrdersPageResponseDto ToPageDto(ShopOrder o, Dictionary<Guid, string> names)
    {
        var t = o.TotalOrder;
        return new OrdersPageResponseDto
        {
            OrderId = o.Id, OrderNo = o.OrderNo, CreateTime = o.CreationTime, UserId = t.UserId, UserName = names.GetValueOrDefault(t.UserId)!,
            ReceiveName = t.ReceiveName, ReceiveMobile = t.ReceiveMobile, ReceiveAddress = FullAddress(t), DeliveryType = t.DeliveryType,
            TotalPayMoney = o.TotalPayMoney, AfterSaleStatus = o.AfterSaleStatus, Status = o.Status, Message = t.Message!, Remark = o.Remark!,
            ShopOrderGoodsStr = string.Join("；", o.Goods.Select(g => $"{g.GoodsName} {g.SkuName}×{g.Count}")),
            ShopOrderGoodsDtos = o.Goods.Select(g =>
            {
                // The shared goods DTO is copied, and then the price, adjustment, payment and
                // marketing fields are set from the line.
                var dto = Copy<ShopOrderGoodsDto>(g.ToGoodsDto(o.Status));
                (dto.ActualPrice, dto.AdjustMoney, dto.RealPayMoney, dto.MarketingId) = (g.Price, g.AdjustMoney, g.RealPayMoney, g.MarketingId);
                return dto;
            }).ToList(),
            AddressUserName = t.ReceiveName, Address = t.ReceiveAddress, Mobile = t.ReceiveMobile, ProvinceId = t.ProvinceId, ProvinceName = t.ProvinceName!,
            CityId = t.CityId, CityName = t.CityName!, CountyId = t.CountyId, CountyName = t.CountyName!, HasLogistics = o.Logistics.Count > 0,
            UsedPoints = o.UsedPoints, Type = t.Type
        };
    }
}
