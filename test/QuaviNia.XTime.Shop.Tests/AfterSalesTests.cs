/*
 * Runs after-sales flows end to end against the shared host: each test starts from an order built
 * and paid by the ApiClient helpers, opens an after-sales order as shopper or customer service,
 * moves it with status changes, and plays the gateway's refund notices. Results are checked on the
 * after-sales detail, the order, stock, points and coupon, and outgoing refund requests are read
 * back from the BaoFuPaymentClient's Requests. Each test uses its own channel, ch1 to ch5, so a
 * channel listing holds only that test's after-sales orders.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.BaoFu.Payment;
using QuaviNia.BaoFu.Payment.Dtos;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using static QuaviNia.XTime.Shop.Tests.ApiClient;

namespace QuaviNia.XTime.Shop.Tests;

public class AfterSalesTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    private const string Api = "/api/shop/shop-after-sales-orders";
    private const string Admin = "/api/shop/shop-after-sales-orders-admin";

    private static async Task<JsonElement> OrderAsync(HttpClient client, Guid total) =>
        await client.GetAsync($"/api/shop/shop-orders/get-total-order-function?totalOrderId={total}").DataAsync();

    /// <summary>
    /// Id of the first goods line of the first sub order; every order built here has one sub order
    /// with one SKU line.
    /// </summary>
    private static async Task<Guid> LineAsync(HttpClient client, Guid total) =>
        (await OrderAsync(client, total)).GetProperty("shopOrder")[0].GetProperty("shopOrderGoods")[0].GetProperty("id").GetGuid();

    /// <summary>
    /// Maps arguments onto the apply body: type is the after-sale type, goods the goods status,
    /// reason the reason text id. Tests pass type 1 with goods status 4 for refund only of an
    /// unshipped line and type 2 for return and refund; images stays null unless given.
    /// </summary>
    private static object Apply(string channel, Guid order, Guid line, Guid sku, int type, int goods, int reason, int count = 1, string[]? images = null) => new
    {
        siteCode = "site1", channelCode = channel, afterSaleType = type, afterSaleGoodsStatus = goods, reasonTextId = reason,
        afterSaleReason = "原因", orderId = order, orderGoodsId = line, skuId = sku, skuCount = count, images
    };

    /// <summary>
    /// Posts to the shopper create route without checking the answer, so callers either unwrap it
    /// with DataAsync or assert a refusal.
    /// </summary>
    private static Task<HttpResponseMessage> Create(HttpClient client, object apply) => client.PostAsJsonAsync($"{Api}/create-shop-after-sales-order", apply);

    // 某列表状态下的售后单（第一条）
    private static async Task<JsonElement> FirstAsync(HttpClient client, string api, string channel, int list = 0) =>
        (await client.GetAsync($"{api}/get-after-sales-order-page?siteCode=site1&channelCode={channel}&afterSaleOrderListStatus={list}").DataAsync()).GetProperty("items")[0];

    /// <summary>
    /// Without a client this posts on a fresh unsigned client to the admin route; passing the
    /// shopper's client switches to the shopper route, as when the buyer ships goods back or
    /// withdraws.
    /// </summary>
    private Task<JsonElement> Change(Guid id, object body, HttpClient? client = null) =>
        (client ?? factory.CreateClient()).PostAsJsonAsync($"{(client == null ? Admin : Api)}/after-sale-status-change/{id}", body).DataAsync();

    /// <summary>
    /// The last refund apply request recorded by the BaoFuPaymentClient; Last throws if none has
    /// been recorded yet.
    /// </summary>
    private RealTimeIndependentAccountRefundApplyRequestDto LastRefund() =>
        factory.Services.GetRequiredService<BaoFuPaymentClient>().Requests.OfType<RealTimeIndependentAccountRefundApplyRequestDto>().Last();

    // 客服代建仅退款（未发货，附退款申请）并以宝付退款通知记为已退款：答售后单的退款金额
    private async Task<decimal> RefundAsync(string channel, Guid order, Guid line, Guid sku, int count)
    {
        var admin = factory.CreateClient();
        // Customer-service create on an unsigned client: type 1 with goods status 4 and reason 1,
        // with an empty refund apply request.
        await admin.PostAsJsonAsync($"{Api}/shop-create-after-sales-order", new { afterSalesOrderRequestDto = Apply(channel, order, line, sku, 1, 4, 1, count), refundApplyRequest = new { } }).DataAsync();
        var a = await FirstAsync(admin, Admin, channel, 1);
        // The callback's answer is not checked; the money returned was read from the listing taken
        // before the callback.
        await admin.PostAsync($"{Admin}/refund-callback-function?appId={a.GetProperty("id")}", null);
        return a.GetProperty("refundMoney").GetDecimal();
    }

    [Fact]
    public async Task Refunding_every_line_closes_the_order_so_it_can_no_longer_be_shipped()
    {
        // One piece and no points, so refunding its only line refunds the whole order.
        var (client, _, sku, order, total) = await factory.PaidOrderAsync("ch4");
        await RefundAsync("ch4", order, await LineAsync(client, total), sku, 1);
        var closed = await OrderAsync(client, total);
        Assert.Equal((-1, -1, 2), (closed.GetProperty("status").GetInt32(), closed.GetProperty("shopOrder")[0].GetProperty("status").GetInt32(),
            closed.GetProperty("paymentStatus").GetInt32())); // 子订单与总订单已关闭、已退款
        // Once closed, shipping through the admin order-status route is refused with 400.
        await AssertRefusedAsync(factory.CreateClient().PutAsJsonAsync($"/api/shop/shop-orders-admin/update-order-status?orderId={order}",
            new { orderStatus = 2, orderLogistics = new[] { new { logisticsNo = "SF300" } } }), 400, "不允许");
    }

    [Fact]
    public async Task Two_partial_refunds_of_a_line_add_up_to_what_it_paid_in_money_and_points()
    {
        // 195.67 does not halve evenly; the test checks that the two one-piece refunds still sum
        // exactly to it and that all 233 points come back, restoring 1000.
        var (client, userId, sku, order, total) = await factory.PaidOrderAsync("ch5", points: 1000, pieces: 2, usedPoints: 233); // 实付 198 − 2.33 = 195.67
        var line = await LineAsync(client, total);
        Assert.Equal(195.67m, await RefundAsync("ch5", order, line, sku, 1) + await RefundAsync("ch5", order, line, sku, 1));
        Assert.Equal(1000, await factory.ReadDbAsync(db => db.GetUserPointsAsync(userId, "site1")));
    }

    [Fact]
    public async Task Refund_only_of_an_unshipped_line_is_approved_refunded_through_the_gateway_callback_and_gives_stock_and_points_back()
    {
        var (client, userId, sku, order, total) = await factory.PaidOrderAsync("ch1", points: 1000, pieces: 2, usedPoints: 200);
        var line = await LineAsync(client, total);
        var q = $"orderGoodsId={line}&afterSaleType=1";
        // With the line unshipped only one type, 仅退款, is offered, and the goods-status query
        // answers 4.
        var types = (await client.GetAsync($"{Api}/get-after-sale-type?{q}").DataAsync()).GetProperty("afterSaleType");
        Assert.Equal((1, "仅退款"), (types.GetArrayLength(), types[0].GetProperty("afterSaleTypeDesc").GetString()));
        Assert.Equal(4, (await client.GetAsync($"{Api}/get-after-sale-goods-status?{q}").DataAsync())[0].GetProperty("afterSaleGoodsStatus").GetInt32());
        var reasons = await client.GetAsync($"{Api}/get-after-sales-reason?{q}&afterSaleGoodsStatus=4").DataAsync();
        Assert.Equal([1, 2, 3, 8], reasons.EnumerateArray().Select(r => r.GetProperty("reasonTextId").GetInt32()));
        var money = await client.PostAsJsonAsync($"{Api}/order-good-refund-money", new { orderId = order, orderGoodsId = line, skuId = sku, skuCount = 1 }).DataAsync();
        Assert.Equal(98m, money.GetProperty("refundMoney").GetDecimal()); // (99 × 2 − 积分抵扣 2) ÷ 2

        // Three pieces of a two-piece line are refused; one piece then succeeds, and a second
        // application while it is open is refused as already in after-sales.
        await AssertRefusedAsync(Create(client, Apply("ch1", order, line, sku, 1, 4, 3, 3)), 400, "售后数量超过");
        await Create(client, Apply("ch1", order, line, sku, 1, 4, 3)).DataAsync();
        await AssertRefusedAsync(Create(client, Apply("ch1", order, line, sku, 1, 4, 3)), 400, "该商品已在售后中");
        var id = (await FirstAsync(client, Api, "ch1", 1)).GetProperty("id").GetGuid();
        // Admin sets status 2 with 同意, then status 3, after which the recorded gateway request
        // carries 98 and a notify URL whose query is appId set to the after-sales id.
        await Change(id, new { afterSaleStatus = 2, message = "同意" });
        await Change(id, new { afterSaleStatus = 3 });
        Assert.Equal((98m, $"appId={id}"), (LastRefund().RefundAmount, LastRefund().NotifyUrl!.Split("?")[1]));
        var detail = await client.GetAsync($"{Api}/get-after-sales-orders/{id}").DataAsync();
        Assert.Equal((2, 1), (detail.GetProperty("afterSaleStatus").GetInt32(), detail.GetProperty("refundStatus").GetInt32())); // 退款中
        // While the refund is in progress the shopper's change to status 4 is refused.
        await AssertRefusedAsync(client.PostAsJsonAsync($"{Api}/after-sale-status-change/{id}", new { afterSaleStatus = 4 }), 400, "不允许");

        // Plays the gateway refund notice on the admin route and returns its message.
        var callback = async (Guid appId) => (await factory.CreateClient().PostAsync($"{Admin}/refund-callback-function?appId={appId}", null).BodyAsync()).GetProperty("message").GetString();
        // An unknown id is not found, the first notice answers OK and a repeat answers already
        // handled, so a notice takes effect once.
        Assert.Equal(["售后单不存在", "OK", "已处理"], [await callback(Guid.NewGuid()), await callback(id), await callback(id)]);
        detail = await factory.CreateClient().GetAsync($"{Admin}/get-after-sales-orders/{id}").DataAsync();
        Assert.Equal((3, 2, 4), (detail.GetProperty("afterSaleStatus").GetInt32(), detail.GetProperty("refundStatus").GetInt32(), detail.GetProperty("afterSalesOrderRecords").GetArrayLength()));
        var sub = (await OrderAsync(client, total)).GetProperty("shopOrder")[0];
        var goods = sub.GetProperty("shopOrderGoods")[0];
        // Sub order and goods line both carry after-sale status 3, and the line points to this
        // after-sales order.
        Assert.Equal((3, 3, id), (sub.GetProperty("afterSaleStatus").GetInt32(), goods.GetProperty("afterSaleStatus").GetInt32(), goods.GetProperty("afterSalesOrderId").GetGuid()));
        Assert.Equal((4, 900), (await factory.StockAsync(sku), await factory.ReadDbAsync(db => db.GetUserPointsAsync(userId, "site1")))); // 库存 5 − 2 + 1，积分 1000 − 200 + 100
        // One of the two pieces is refunded, so two pieces now exceed what is left.
        await AssertRefusedAsync(Create(client, Apply("ch1", order, line, sku, 1, 4, 3, 2)), 400, "售后数量超过");
    }

    [Fact]
    public async Task Return_and_refund_runs_through_the_second_overload_the_return_waybill_and_the_split_refund_callback_and_refunds_the_whole_order()
    {
        var (client, userId, sku, order, total) = await factory.PaidOrderAsync("ch2");
        var (sf, coupon) = (Guid.NewGuid(), Guid.NewGuid());
        // Seeds a logistics company and a coupon already used (UseTime set) and attaches the
        // coupon to the total order, so the end of the test can see refunding free it.
        await factory.WithDbAsync(async db =>
        {
            db.ShopLogisticsCompanies.Add(new ShopLogisticsCompany { Id = sf, SiteCode = "site1", Name = "顺丰速运", Code = "sf" });
            var c = db.ShopCoupons.Add(new ShopCoupon { Id = Guid.NewGuid(), SiteCode = "site1", Name = "满100减5" }).Entity;
            db.ShopUserCoupons.Add(new ShopUserCoupon { Id = coupon, SiteCode = "site1", UserId = userId, CouponId = c.Id, UseTime = DateTime.Now });
            (await db.ShopTotalOrders.FindAsync(total))!.CouponsId = coupon;
        });
        var admin = factory.CreateClient();
        // Admin ships the sub order with that company, after which three after-sale types are
        // offered.
        await admin.PutAsJsonAsync($"/api/shop/shop-orders-admin/update-order-status?orderId={order}", new { orderStatus = 2, orderLogistics = new[] { new { logisticsId = sf, logisticsNo = "SF100" } } }).DataAsync();
        var line = await LineAsync(client, total);
        Assert.Equal(3, (await client.GetAsync($"{Api}/get-after-sale-type?orderGoodsId={line}").DataAsync()).GetProperty("afterSaleType").GetArrayLength());
        // A return-and-refund application without images is refused for missing evidence; one with
        // an image is accepted.
        await AssertRefusedAsync(Create(client, Apply("ch2", order, line, sku, 2, 2, 5)), 400, "须上传凭证");
        await Create(client, Apply("ch2", order, line, sku, 2, 2, 6, images: ["a.jpg"])).DataAsync();
        var id = (await FirstAsync(client, Api, "ch2")).GetProperty("id").GetGuid();
        // Before any refund the distribution after-sales query answers 404.
        await AssertRefusedAsync(admin.PostAsJsonAsync($"{Admin}/shop-distribution-order-after-sales?orderId={total}", new { }), 404, "没有已退款");

        await Change(id, new { orderAfterSaleStatus = 1 }); // 同意
        await AssertRefusedAsync(admin.PostAsJsonAsync($"{Admin}/after-sale-status-change/{id}", new { orderAfterSaleStatus = 2 }), 400, "不允许"); // 未收到退货不能退款
        await Change(id, new { afterSaleStatus = 2, logisticsId = sf, logisticsNo = "SF900" }, client); // 买家寄回
        // The buyer's record stores the return waybill and names the company found by its id.
        var record = (await client.GetAsync($"{Api}/get-after-sales-orders/{id}").DataAsync()).GetProperty("afterSalesOrderRecords").EnumerateArray()
            .Single(r => r.GetProperty("logisticsNo").GetString() == "SF900");
        Assert.Equal("顺丰速运", record.GetProperty("logisticsName").GetString());
        var q = $"afterSaleOrderId={id}&afterSaleOrderRecordId={record.GetProperty("id")}";
        // Both requests start before the loop awaits them; shopper and admin trace routes must
        // answer the same company code, waybill number and name.
        foreach (var trace in new[] { client.GetAsync($"/api/shop/shop-order-logistic/get-after-sale-order-logistic?{q}"), admin.GetAsync($"/api/shop/shop-order-logistic-admin/get-after-sale-order-logistic?{q}") })
        {
            var l = (await trace.DataAsync()).GetProperty("logistic");
            Assert.Equal(("sf", "SF900", "顺丰速运"), (l.GetProperty("cpCode").GetString(), l.GetProperty("mailNo").GetString(), l.GetProperty("logisticsCompanyName").GetString()));
        }

        await Change(id, new { afterSaleStatus = 2 }); // 确认收到退货
        await Change(id, new { orderAfterSaleStatus = 2 }); // 退款
        var no = (await FirstAsync(client, Api, "ch2")).GetProperty("no").GetString();
        // Plays the gateway's split refund notice; refundMoney 107 equals price 99 plus postage 8.
        var split = (string refundOrderId) => admin.PostAsJsonAsync($"{Api}/after-sale-order-pay-split-refund-call-back",
            new { refundOrderId, refundTradeId = "B1", refundMoney = "107", refundStatus = "SUCCESS" });
        // An unknown refund order id answers 404; the after-sales number is taken once (result
        // true) and a repeat answers false.
        await AssertRefusedAsync(split("X1"), 404, "退款单不存在");
        Assert.True((await split(no!).DataAsync()).GetProperty("result").GetBoolean());
        Assert.False((await split(no!).DataAsync()).GetProperty("result").GetBoolean());

        var paid = await OrderAsync(client, total);
        Assert.Equal((2, 3), (paid.GetProperty("paymentStatus").GetInt32(), paid.GetProperty("afterSaleStatus").GetInt32())); // 已退款、售后完成
        // Refunding the order clears the coupon's use time and returns the piece to stock, back to
        // 5.
        Assert.Equal((null, 5), (await factory.ReadDbAsync(async db => (await db.ShopUserCoupons.FindAsync(coupon))!.UseTime), await factory.StockAsync(sku)));
        Assert.Equal(no, (await admin.PostAsJsonAsync($"{Admin}/shop-distribution-order-after-sales?orderId={order}", new { }).DataAsync()).GetString());
    }

    [Fact]
    public async Task Unpaid_orders_are_refused_the_shopper_cancels_the_admin_rejects_and_customer_service_opens_a_refund()
    {
        // Two pieces, not yet paid: asking for after-sale types is refused until PayAsync runs.
        var (client, _, sku, orders) = await factory.OrdersAsync("ch3", pieces: 2);
        var total = await TotalAsync(client, "ch3", orders);
        var line = await LineAsync(client, total);
        await AssertRefusedAsync(client.GetAsync($"{Api}/get-after-sale-type?orderGoodsId={line}"), 400, "订单当前状态不能申请售后");
        await PayAsync(client, total);
        await AssertRefusedAsync(Create(client, Apply("ch3", orders[0], line, sku, 2, 2, 6)), 400, "不能申请该售后"); // 未发货不能退货

        // A refund-only application that the shopper withdraws with status 4; withdrawing again is
        // refused.
        await Create(client, Apply("ch3", orders[0], line, sku, 1, 4, 1)).DataAsync();
        var id = (await FirstAsync(client, Api, "ch3")).GetProperty("id").GetGuid();
        await Change(id, new { afterSaleStatus = 4, message = "不退了" }, client);
        await AssertRefusedAsync(client.PostAsJsonAsync($"{Api}/after-sale-status-change/{id}", new { afterSaleStatus = 4 }), 400, "不允许");

        // A second application is rejected by admin with status 5; in listing 3 its second record
        // holds the admin's message.
        await Create(client, Apply("ch3", orders[0], line, sku, 1, 4, 1)).DataAsync();
        id = (await FirstAsync(client, Api, "ch3", 1)).GetProperty("id").GetGuid();
        await Change(id, new { afterSaleStatus = 5, message = "已发货" });
        var rejected = await FirstAsync(client, Api, "ch3", 3);
        Assert.Equal((5, "已发货"), (rejected.GetProperty("afterSaleStatus").GetInt32(), rejected.GetProperty("afterSalesOrderRecords")[1].GetProperty("businessMessage").GetString()));

        // Customer service refunds both pieces: refund money 198 is twice the price, the first
        // record has operator type 1, and the gateway request carries the given reason and the
        // after-sales number as refund trade number.
        var apply = Apply("ch3", orders[0], line, sku, 1, 4, 1, 2);
        await factory.CreateClient().PostAsJsonAsync($"{Api}/shop-create-after-sales-order", new { afterSalesOrderRequestDto = apply, refundApplyRequest = new { refundReason = "客服退款" } }).DataAsync();
        var cs = await FirstAsync(factory.CreateClient(), Admin, "ch3", 1);
        Assert.Equal((198m, 1), (cs.GetProperty("refundMoney").GetDecimal(), cs.GetProperty("afterSalesOrderRecords")[0].GetProperty("operatorType").GetInt32()));
        Assert.Equal(("客服退款", cs.GetProperty("no").GetString()), (LastRefund().RefundReason, LastRefund().RefundTradeNo));
    }
}
