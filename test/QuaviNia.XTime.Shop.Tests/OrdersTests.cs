/*
 * Integration tests for the shop's order API, run over HTTP against the host from
 * `ShopHostFactory`, with data seeded or read through its database helpers. Each test uses its own
 * channel code, so order pages and counts see only that test's orders. `GoodsAsync` creates the
 * goods, `ShopperAsync` seeds a signed-in buyer with an address and points, and `Create` places
 * orders. The tests then follow orders through checking, paying, shipping, cancelling, closing,
 * refusal rules and invoices, comparing stock and points before and after.
 */
using System.Net.Http.Json;
using System.Text.Json;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.User;
using static QuaviNia.XTime.Shop.Tests.ApiClient;

namespace QuaviNia.XTime.Shop.Tests;

/// <summary>
/// Shares one `ShopHostFactory` across the class's tests, so data written by one test can still be
/// there for the next; only the separate channels keep them apart.
/// </summary>
public class OrdersTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    /// <summary>
    /// Shopper-facing order endpoints. `Admin` below is the back-office counterpart that acts on
    /// single orders by `orderId`.
    /// </summary>
    private const string Api = "/api/shop/shop-orders";
    private const string Admin = "/api/shop/shop-orders-admin";

    // 商品（每个测试用自己的渠道）：红色 99 元 5 件、蓝色 89 元 3 件，下单减库存，快递固定邮费 8
    private static async Task<Guid[]> GoodsAsync(HttpClient client, string channel, object? limit = null, int minBuy = 1, int status = 1)
    {
        // Posted without a signed-in user. `limit`, `minBuy` and `status` feed the refusal tests,
        // and `limit` defaults to `{ type = 0 }`.
        var data = await client.PostAsJsonAsync("/api/shop/shop-goods-admin/create-goods", new
        {
            siteCode = "site1", channelCode = channel, goodsBasicInfo = new { type = 1, name = "保温杯", price = 99, status },
            goodsSkus = new[] { new { name = "红色", price = 99, stock = 5, sort = 0 }, new { name = "蓝色", price = 89, stock = 3, sort = 1 } },
            stockAndPurchaseLimits = new { reduceStockType = 0, minBuy, limitPurchase = limit ?? new { type = 0 } },
            deliveryConfigs = new { deliveryTypes = new[] { 0 }, postageType = 1, fixedPostage = 8 }
        }).DataAsync();
        // Returns the SKU ids in the order of `skuInfoDtos`. The tests treat index 0 as the red 99
        // SKU and index 1 as the blue 89 SKU, as the 89 price check in the first test shows.
        return data.GetProperty("skuInfoDtos").EnumerateArray().Select(s => s.GetProperty("skuId").GetGuid()).ToArray();
    }

    // 登录的用户：地址簿（用户模块的表）中有一个地址，积分账有 points 积分
    private async Task<(HttpClient Client, Guid Address, Guid UserId)> ShopperAsync(int points = 0)
    {
        // Fresh ids for each call keep every shopper's address book and points ledger apart.
        var (userId, address) = (Guid.NewGuid(), Guid.NewGuid());
        await factory.WithDbAsync(async db =>
        {
            db.UserAddresses.Add(new UserAddress { Id = address, UserId = userId, UserName = "张三", Mobile = "13800000000", Address = "长江路1号", ProvinceName = "上海" });
            // Points are only written when asked for, so `ShopperAsync()` gives a buyer with an
            // empty ledger.
            if (points > 0) await db.AddUserPointsAsync(userId, "site1", points, PointSource.SignIn, "签到");
        });
        // The address is written straight to the table and not through the API, and the returned
        // client is signed in as `userId`.
        return (factory.SignedIn(userId), address, userId);
    }

    /// <summary>
    /// Reads the SKU's stock row and the user's site1 point balance in one call, so a test can
    /// compare both against a single tuple.
    /// </summary>
    private Task<(int Stock, int Points)> StockAndPointsAsync(Guid sku, Guid userId) =>
        factory.ReadDbAsync(async db => ((await db.ShopGoodsSkus.FindAsync(sku))!.Stock, await db.GetUserPointsAsync(userId, "site1")));

    /// <summary>
    /// Each `(Sku, Count)` tuple becomes one `skuList` line. `usedPoints` is the number of points
    /// the order spends.
    /// </summary>
    private static Task<HttpResponseMessage> Create(HttpClient client, string channel, Guid address, int usedPoints, params (Guid Sku, int Count)[] lines) =>
        client.PostAsJsonAsync($"{Api}/create-order-function", new
        {
            siteCode = "site1", channelCode = channel, deliveryType = 0, message = "请尽快发货", userAddressesId = address, usedPoints,
            skuList = lines.Select(l => new { skuId = l.Sku, skuGoodsCount = l.Count })
        });

    private static async Task<JsonElement> PageAsync(HttpClient client, string channel) =>
        await client.GetAsync($"{Api}/get-total-orders-page-function?siteCode=site1&channelCode={channel}").DataAsync();

    [Fact]
    public async Task Order_is_checked_created_unpaid_and_read_by_its_shopper()
    {
        var skus = await GoodsAsync(factory.CreateClient(), "ch1");
        var (client, address, userId) = await ShopperAsync(500);
        // Checks a line before ordering: the blue SKU comes back at its SKU price of 89, not the
        // goods price of 99.
        var check = await client.PostAsJsonAsync($"{Api}/check-shop-goods-function?orderSource=0", new[] { new { skuId = skus[1], skuGoodsCount = 1 } }).DataAsync();
        Assert.Equal(89m, check[0].GetProperty("price").GetDecimal());

        var created = await Create(client, "ch1", address, 200, (skus[0], 2), (skus[1], 1)).DataAsync();
        Assert.Equal(293m, created.GetProperty("totalPayMoney").GetDecimal()); // 99×2 + 89 − 200 积分抵 2 元 + 邮费 8
        // The red SKU drops from 5 to 3 as soon as the order is created, and the 500 points drop
        // by the 200 used.
        Assert.Equal((3, 300), await StockAndPointsAsync(skus[0], userId));

        // The filter `status=0` and the keyword, which is the address name, must both match the
        // unpaid order.
        var page = await client.GetAsync($"{Api}/get-total-orders-page-function?siteCode=site1&channelCode=ch1&status=0&keyword=张三").DataAsync();
        Assert.Equal(1, page.GetProperty("totalCount").GetInt32());
        var id = page.GetProperty("items")[0].GetProperty("id").GetGuid();
        var detail = await client.GetAsync($"{Api}/get-total-order-function?totalOrderId={id}").DataAsync();
        // Status 0 and payment status 0 mean the new order is neither moved on nor paid. The fixed
        // postage of 8 and the 200 points are stored on it.
        Assert.Equal((0, 0, 8m, 200), (detail.GetProperty("status").GetInt32(), detail.GetProperty("paymentStatus").GetInt32(),
            detail.GetProperty("deliveryMoney").GetDecimal(), detail.GetProperty("usedPoints").GetInt32()));
        Assert.Equal("张三", detail.GetProperty("shopOrderAddress").GetProperty("userName").GetString());
        // Both SKUs sit in one sub-order, so its goods list has two lines.
        Assert.Equal(2, detail.GetProperty("shopOrder")[0].GetProperty("shopOrderGoods").GetArrayLength());
        var counts = await client.GetAsync($"{Api}/get-total-orders-status-count-function?siteCode=site1&channelCode=ch1").DataAsync();
        Assert.Equal(1, counts.EnumerateArray().Single(c => c.GetProperty("status").GetInt32() == 0).GetProperty("count").GetInt32());
        // Another signed-in user asking for the same id gets 404, so a shopper can read only their
        // own orders.
        await AssertRefusedAsync(factory.SignedIn(Guid.NewGuid()).GetAsync($"{Api}/get-total-order-function?totalOrderId={id}"), 404, "订单不存在");
    }

    [Fact]
    public async Task Shopper_changes_the_address_cancels_gets_stock_and_points_back_and_deletes()
    {
        var skus = await GoodsAsync(factory.CreateClient(), "ch2");
        var (client, address, userId) = await ShopperAsync(100);
        // `orderIds` holds sub-order ids, which the stock endpoint takes. The total order id used
        // for address, status and delete comes from the page below.
        var orderId = (await Create(client, "ch2", address, 100, (skus[0], 1)).DataAsync()).GetProperty("orderIds")[0].GetGuid();
        var id = (await PageAsync(client, "ch2")).GetProperty("items")[0].GetProperty("id").GetGuid();

        await client.PutAsJsonAsync($"{Api}/update-total-order-address-function?totalOrderId={id}", new { userName = "李四", address = "黄河路2号", mobile = "13900000000" }).DataAsync();
        // Setting status -1 cancels the order.
        await client.PutAsJsonAsync($"{Api}/update-total-order-status-function?totalOrderId={id}", new { orderStatus = -1 }).DataAsync();
        // After cancelling, the 100 points are back but stock stays at 4 (5 − 1), because it is
        // restored by a separate call.
        Assert.Equal((4, 100), await StockAndPointsAsync(skus[0], userId)); // 积分已退回，库存待退回
        // The first stock return gives `true`. The second gives `false` and changes nothing, so
        // stock is put back only once.
        Assert.True((await client.PutAsync($"{Api}/update-shop-goods-stock-function?orderId={orderId}", null).DataAsync()).GetProperty("result").GetBoolean());
        Assert.False((await client.PutAsync($"{Api}/update-shop-goods-stock-function?orderId={orderId}", null).DataAsync()).GetProperty("result").GetBoolean());
        Assert.Equal((5, 100), await StockAndPointsAsync(skus[0], userId));
        var detail = await client.GetAsync($"{Api}/get-total-order-function?totalOrderId={id}").DataAsync();
        Assert.Equal((-1, "李四"), (detail.GetProperty("status").GetInt32(), detail.GetProperty("shopOrderAddress").GetProperty("userName").GetString()));

        // After deleting, the page count drops to 0 and the detail gives 404, as with an order
        // that never existed.
        await client.DeleteAsync($"{Api}/delete-total-orders-function?totalOrderId={id}").DataAsync();
        Assert.Equal(0, (await PageAsync(client, "ch2")).GetProperty("totalCount").GetInt32());
        await AssertRefusedAsync(client.GetAsync($"{Api}/get-total-order-function?totalOrderId={id}"), 404, "订单不存在");
    }

    [Fact]
    public async Task Admin_pages_remarks_reprices_ships_with_a_waybill_and_closes()
    {
        var admin = factory.CreateClient();
        var skus = await GoodsAsync(admin, "ch3");
        var (client, address, userId) = await ShopperAsync();
        // Two separate orders: `a` with one red SKU (99 + 8 postage = 107) and `b` with two blue
        // SKUs.
        var a = (await Create(client, "ch3", address, 0, (skus[0], 1)).DataAsync()).GetProperty("orderIds")[0].GetGuid();
        var b = (await Create(client, "ch3", address, 0, (skus[1], 2)).DataAsync()).GetProperty("orderIds")[0].GetGuid();
        // An admin search with `searchType=3` and part of the goods name finds both orders of this
        // channel.
        var page = await admin.GetAsync($"{Admin}/get-orders-page?siteCode=site1&channelCode=ch3&keyword=保温&searchType=3").DataAsync();
        Assert.Equal((2, "zhangsan"), (page.GetProperty("totalCount").GetInt32(), page.GetProperty("items")[0].GetProperty("userName").GetString()));

        await admin.PutAsJsonAsync($"{Admin}/update-order-remark?orderId={a}", new { remark = "送礼" }).DataAsync();
        // Re-pricing `a` from 107 to 100 is stored as `adjustMoney` −7 (100 − 107), which the
        // final assert reads.
        await admin.PutAsJsonAsync($"{Admin}/update-order-price?orderId={a}", new { totalPayMoney = 100 }).DataAsync();
        var ship = new { orderStatus = 2, orderLogistics = new[] { new { logisticsNo = "SF100" } } };
        // Shipping an unpaid order is refused, so `PayAsync` must run before the ship call.
        await AssertRefusedAsync(admin.PutAsJsonAsync($"{Admin}/update-order-status?orderId={a}", ship), 400, "不允许");
        await PayAsync(client, await TotalAsync(client, "ch3", a)); // 经宝付支付后待发货
        // Once paid, shipping without any `orderLogistics` is refused. The call must carry a
        // waybill number.
        await AssertRefusedAsync(admin.PutAsJsonAsync($"{Admin}/update-order-status?orderId={a}", new { orderStatus = 2 }), 400, "发货需填写运单号");
        await admin.PutAsJsonAsync($"{Admin}/update-order-status?orderId={a}", ship).DataAsync();
        // The address can no longer change after shipping.
        await AssertRefusedAsync(admin.PutAsJsonAsync($"{Admin}/update-order-address?orderId={a}", new { userName = "李四", address = "黄河路2号", mobile = "139" }), 400, "已发货");
        // Status 4 is set by the shopper through the shopper endpoint, not by the admin.
        await client.PutAsJsonAsync($"{Api}/update-order-status-function?orderId={a}", new { orderStatus = 4 }).DataAsync();
        var order = await admin.GetAsync($"{Admin}/get-order?orderId={a}").DataAsync();
        Assert.Equal((4, "SF100", "送礼", 100m, -7m), (order.GetProperty("status").GetInt32(), order.GetProperty("logisticsNo").GetString(),
            order.GetProperty("remark").GetString(), order.GetProperty("totalPayMoney").GetDecimal(), order.GetProperty("adjustMoney").GetDecimal()));

        // Order `b` took 2 of the blue SKU's 3 in stock. Closing it puts both back, so stock
        // returns to 3.
        Assert.Equal(1, (await StockAndPointsAsync(skus[1], userId)).Stock);
        await admin.PostAsync($"{Admin}/close-order/{b}", null).DataAsync();
        Assert.Equal(3, (await StockAndPointsAsync(skus[1], userId)).Stock);
        // With `status=-1` the user's list holds only the closed order `b`. The finished order `a`
        // is left out.
        var mine = await admin.GetAsync($"{Admin}/get-user-orders-page-function?siteCode=site1&userId={userId}&status=-1").DataAsync();
        Assert.Equal(b, mine.GetProperty("items").EnumerateArray().Single().GetProperty("orderId").GetGuid());
    }

    [Fact]
    public async Task Order_creation_is_refused_by_the_rules()
    {
        var admin = factory.CreateClient();
        // `type = 1, limitCount = 2` caps a single order at 2 pieces; this caps the red line below
        // at 2.
        var skus = await GoodsAsync(admin, "ch4", new { type = 1, limitCount = 2 });
        var (client, address, _) = await ShopperAsync(50);
        // A client that is not signed in is refused with 401 before any other rule is checked.
        await AssertRefusedAsync(Create(factory.CreateClient(), "ch4", address, 0, (skus[0], 1)), 401, "请先登录");
        await AssertRefusedAsync(Create(client, "ch4", Guid.NewGuid(), 0, (skus[0], 1)), 404, "收货地址不存在");
        // 4 blue SKUs against a stock of 3. The red SKU's stock of 5 would cover 3 pieces, so the
        // next line fails only on the per-order limit.
        await AssertRefusedAsync(Create(client, "ch4", address, 0, (skus[1], 4)), 400, "库存不足");
        await AssertRefusedAsync(Create(client, "ch4", address, 0, (skus[0], 3)), 400, "单次最多购买2件");
        // The shopper has 50 points, so spending 100 is refused.
        await AssertRefusedAsync(Create(client, "ch4", address, 100, (skus[0], 1)), 400, "积分不足");
        // Each of these calls creates new goods in `ch4`: here off the shelf (`status: 0`), next
        // with a minimum buy of 2.
        await AssertRefusedAsync(Create(client, "ch4", address, 0, ((await GoodsAsync(admin, "ch4", status: 0))[0], 1)), 400, "已下架");
        await AssertRefusedAsync(Create(client, "ch4", address, 0, ((await GoodsAsync(admin, "ch4", minBuy: 2))[0], 1)), 400, "最少购买2件");
        // `type = 2` with `limitTime = 7` counts purchases over 7 days. Buying 2 uses the whole
        // allowance, so the next single piece is refused.
        var weekly = (await GoodsAsync(admin, "ch4", new { type = 2, limitCount = 2, limitTime = 7 }))[0];
        await Create(client, "ch4", address, 0, (weekly, 2)).DataAsync();
        await AssertRefusedAsync(Create(client, "ch4", address, 0, (weekly, 1)), 400, "7天内限购2件");
    }

    [Fact]
    public async Task Invoices_written_by_the_user_module_are_paged_read_and_marked_invoiced()
    {
        const string invoices = "/api/shop/shop-total-order-invoices-admin";
        var skus = await GoodsAsync(factory.CreateClient(), "ch5");
        var (client, address, userId) = await ShopperAsync();
        await Create(client, "ch5", address, 0, (skus[0], 1)).DataAsync();
        var total = (await PageAsync(client, "ch5")).GetProperty("items")[0];
        var id = Guid.NewGuid();
        // The invoice row is added to the database, not sent through the API. `Add` is
        // synchronous, so `Task.FromResult` wraps it for the async callback.
        await factory.WithDbAsync(db => Task.FromResult(db.TotalOrderInvoices.Add(new TotalOrderInvoice
        {
            Id = id, TotalOrderId = total.GetProperty("id").GetGuid(), UserId = userId, InvoiceAmount = 107, Title = "示例科技", CreateTime = DateTime.Now
        })));

        // The keyword matches part of the invoice title, and the page shows the order number of
        // the total order it belongs to.
        var page = await client.PostAsJsonAsync($"{invoices}/shop-total-order-invoice-page", new { siteCode = "site1", channelCode = "ch5", keyword = "示例" }).DataAsync();
        Assert.Equal((1, total.GetProperty("totalOrderNo").GetString()), (page.GetProperty("totalCount").GetInt32(), page.GetProperty("items")[0].GetProperty("totalNo").GetString()));
        await client.PostAsJsonAsync($"{invoices}/shop-total-order-invoice-status/{id}", new { invoiceStatus = 2 }).DataAsync();
        var invoice = await client.PostAsync($"{invoices}/shop-total-order-invoice/{id}", null).DataAsync();
        // After the status update the invoice reads back status 2, and the amount is 107 (99 + 8
        // postage).
        Assert.Equal((2, "zhangsan", 107m), (invoice.GetProperty("invoiceStatus").GetInt32(), invoice.GetProperty("userName").GetString(), invoice.GetProperty("totalPayMoney").GetDecimal()));
        await AssertRefusedAsync(client.PostAsync($"{invoices}/shop-total-order-invoice/{Guid.NewGuid()}", null), 404, "发票不存在");
    }
}
