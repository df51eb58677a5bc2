/*
 * Integration tests for paying total orders. `factory.OrdersAsync` gives a signed-in buyer with
 * placed orders, `TotalAsync` gathers sub-orders into a total order, and `Pay` and `Callback`
 * drive the payment flow. Prepaying never marks an order paid; only a callback whose amount and
 * trade number match does. A repeated callback changes nothing. Other tests cover the mini-program
 * callback, paying with points, and the order signature.
 */
using System.Net.Http.Json;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Enum;
using static QuaviNia.XTime.Shop.Tests.ApiClient;

namespace QuaviNia.XTime.Shop.Tests;

public class PaymentTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    private const string Api = "/api/shop/shop-orders";

    /// <summary>
    /// Reads the shopper-facing payment status endpoint and returns `(status, paymentStatus)`; `(0,
    /// 0)` is the unpaid state.
    /// </summary>
    private static async Task<(int Status, int PaymentStatus)> StateAsync(HttpClient client, Guid total)
    {
        var data = await client.GetAsync($"{Api}/get-total-order-payment-status-function?siteCode=site1&totalOrderId={total}").DataAsync();
        return (data.GetProperty("status").GetInt32(), data.GetProperty("paymentStatus").GetInt32());
    }

    [Fact]
    public async Task Order_is_prepaid_paid_through_baofu_and_turns_paid_only_by_the_callback()
    {
        var (client, userId, sku, orders) = await factory.OrdersAsync("ch1");
        var total = await TotalAsync(client, "ch1", orders);
        var view = await client.GetAsync($"{Api}/get-total-order-function?siteCode=site1&totalOrderId={total}").DataAsync();
        // One red SKU plus postage: 99 + 8 = 107.
        Assert.Equal((107m, 0), (view.GetProperty("totalPayMoney").GetDecimal(), view.GetProperty("paymentStatus").GetInt32()));
        // The admin cannot move a sub-order on while the total order is unpaid.
        await AssertRefusedAsync(factory.CreateClient().PutAsJsonAsync($"/api/shop/shop-orders-admin/update-order-status?orderId={orders[0]}", new { orderStatus = 1 }), 400, "订单未支付");

        // Pays with type 1. The answer is only a prepay: the trade stays `UNPAID` and the amount
        // comes back as text with two decimals.
        var pay = (await Pay(client, total, 1).DataAsync()).GetProperty("data");
        Assert.Equal(("UNPAID", "107.00"), (pay.GetProperty("txnState").GetString(), pay.GetProperty("totalAmount").GetString()));
        Assert.Equal("prepay_id=" + pay.GetProperty("tradeNo").GetString(), pay.GetProperty("package").GetString());
        Assert.Equal((0, 0), await StateAsync(client, total));
        // Prepaying does not take stock; it stays at 5.
        Assert.Equal(5, await factory.StockAsync(sku));

        // Callback amounts are in fen: 107.00 yuan is 10700, so 10000 fails the amount check. An
        // unknown trade number gives 404.
        await AssertRefusedAsync(Callback(client, pay, 10000), 400, "金额");
        await AssertRefusedAsync(Callback(client, pay, 10700, "T000"), 404, "交易不存在");
        var paid = await Callback(client, pay, 10700).DataAsync();
        Assert.Equal((true, userId, total), (paid.GetProperty("result").GetBoolean(), paid.GetProperty("userId").GetGuid(), paid.GetProperty("totalOrderId").GetGuid()));
        Assert.Equal(((int)OrderStatus.WaitDelivery, (int)PaymentStatus.Paid), await StateAsync(client, total));
        // The matching callback marks the order paid and takes one from stock (5 → 4).
        Assert.Equal(4, await factory.StockAsync(sku));
        // A second identical callback returns `false`, and the line below shows stock and sales
        // volume were not changed again.
        Assert.False((await Callback(client, pay, 10700).DataAsync()).GetProperty("result").GetBoolean());
        Assert.Equal((4, 1), await factory.ReadDbAsync(async db => (await db.ShopGoodsSkus.FindAsync(sku)) is { } s ? (s.Stock, s.SalesVolume) : default)); // 销量只记一次
        // A total order that is already paid cannot be paid again.
        await AssertRefusedAsync(Pay(client, total, 1), 400, "不是待付款");
    }

    [Fact]
    public async Task Sub_orders_of_several_orders_are_gathered_into_one_new_total_order()
    {
        var (client, _, _, orders) = await factory.OrdersAsync("ch2", count: 2);
        var total = await TotalAsync(client, "ch2", orders);
        var page = await client.GetAsync($"{Api}/get-total-orders-page-function?siteCode=site1&channelCode=ch2").DataAsync();
        // Two orders of 107 each gather into one total order of 214, and it is the only one listed
        // in `ch2`.
        Assert.Equal((1, total, 214m), (page.GetProperty("totalCount").GetInt32(), page.GetProperty("items")[0].GetProperty("id").GetGuid(),
            page.GetProperty("items")[0].GetProperty("totalPayMoney").GetDecimal()));
        // Gathering the same sub-orders again returns the same total order id rather than creating
        // a new one.
        Assert.Equal(total, await TotalAsync(client, "ch2", orders));
        await AssertRefusedAsync(client.PostAsJsonAsync($"{Api}/create-total-order-pay-function", new { siteCode = "site1", channelCode = "ch2", orderIds = new[] { Guid.NewGuid() } }), 404, "订单不存在");
    }

    [Fact]
    public async Task Mini_program_prepay_is_paid_by_its_own_callback()
    {
        var (client, _, _, orders) = await factory.OrdersAsync("ch3");
        var total = await TotalAsync(client, "ch3", orders);
        // The mini-program prepay takes a `clientId` and also starts as `UNPAID`.
        var pay = (await client.PostAsJsonAsync($"{Api}/total-order-function", new { siteCode = "site1", clientId = "openid-1", totalOrderId = total }).DataAsync()).GetProperty("data");
        Assert.Equal("UNPAID", pay.GetProperty("txnState").GetString());
        // Sends a callback to the mini-program endpoint with the `appId` given, and returns the
        // `message` from the whole response body, which carries refusals as well.
        var callback = async (Guid id, int succAmt) =>
            (await Callback(client, pay, succAmt, to: $"order-pay-callback-function?appId={id}").BodyAsync()).GetProperty("message").GetString();
        Assert.Equal("交易不存在", await callback(Guid.NewGuid(), 10700));
        // 只带总订单Id、或实付金额不符的通知不做改动
        Assert.Equal("交易不存在", (await client.PostAsync($"{Api}/order-pay-callback-function?appId={total}", null).BodyAsync()).GetProperty("message").GetString());
        // An amount of 100 fen does not match 10700, and the order stays unpaid.
        Assert.Equal("实付金额与订单应付金额不符", await callback(total, 100));
        Assert.Equal((0, 0), await StateAsync(client, total));
        Assert.Equal("OK", await callback(total, 10700));
        // The second matching callback answers `已处理` and leaves the `(1, 1)` state as it was.
        Assert.Equal("已处理", await callback(total, 10700));
        Assert.Equal((1, 1), await StateAsync(client, total));
    }

    [Fact]
    public async Task Points_pay_from_the_ledger_and_balance_is_refused()
    {
        // The buyer starts with 20000 points and has two orders, and each is gathered into its own
        // total order.
        var (client, userId, _, orders) = await factory.OrdersAsync("ch4", 20000, 2);
        var (first, second) = (await TotalAsync(client, "ch4", orders[0]), await TotalAsync(client, "ch4", orders[1]));
        // Pay type 3 is refused with a message about the balance.
        await AssertRefusedAsync(Pay(client, first, 3), 400, "余额");
        var pay = (await Pay(client, first, 4).DataAsync()).GetProperty("data");
        // Pay type 4 takes 10700 points for 107 yuan, the same 100-points-per-yuan rate as the 200
        // points = 2 yuan discount in the order tests, and marks the order paid at once, with no
        // callback.
        Assert.Equal(("10700", "1"), (pay.GetProperty("points").GetString(), pay.GetProperty("paymentStatus").GetString()));
        Assert.Equal((1, 1), await StateAsync(client, first));
        // 20000 − 10700 leaves 9300, which is less than the 10700 the second order needs.
        await AssertRefusedAsync(Pay(client, second, 4), 400, "积分不足");
        Assert.Equal(9300, await factory.ReadDbAsync(db => db.GetUserPointsAsync(userId, "site1")));
    }

    [Fact]
    public async Task Order_signature_depends_only_on_the_sku_ids()
    {
        var client = factory.CreateClient();
        var (a, b) = (Guid.NewGuid(), Guid.NewGuid());
        var sign = async (Guid[] ids) => (await client.PostAsJsonAsync($"{Api}/order-sign-generate-function", new { skuIds = ids }).DataAsync()).GetString();
        // The same SKU ids in another order give the same signature, a different set gives a
        // different one, and an empty list is refused.
        Assert.Equal(await sign([a, b]), await sign([b, a]));
        Assert.NotEqual(await sign([a, b]), await sign([a]));
        await AssertRefusedAsync(client.PostAsJsonAsync($"{Api}/order-sign-generate-function", new { skuIds = Array.Empty<Guid>() }), 400, "请选择商品");
    }
}
