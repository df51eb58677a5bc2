/*
 * Shared helpers for the shop tests. DataAsync unwraps answers after asserting both HTTP 200 and
 * body code 200, while BodyAsync reads them whole for refusals; SignedIn adds the three headers
 * HeaderCurrentUser reads, so clients made without it have no user id. Database helpers open a
 * fresh service scope per call, WithDbAsync saving afterwards and ReadDbAsync only reading. Order
 * helpers run in a fixed order: OrdersAsync creates goods and orders, TotalAsync groups them into
 * a total order, PayAsync pays it and posts the gateway's success notice; PaidOrderAsync chains
 * all three.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.User;
using Volo.Abp.Users;

namespace QuaviNia.XTime.Shop.Tests;

/// <summary>
/// 测试用的调用辅助：读出 ResponseData 的 data，以签入替身的请求头登录的客户端，及下单与支付（支付、售后等测试共用）
/// </summary>
public static class ApiClient
{
    public static async Task<JsonElement> DataAsync(this Task<HttpResponseMessage> request)
    {
        var response = await request;
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        var body = await response.Content.ReadFromJsonAsync<JsonElement>();
        Assert.Equal(200, body.GetProperty("code").GetInt32());
        return body.GetProperty("data");
    }

    /// <summary>
    /// 返回 ResponseData 整体（用于断言失败的 code 与 message）
    /// </summary>
    public static async Task<JsonElement> BodyAsync(this Task<HttpResponseMessage> request) =>
        await (await request).Content.ReadFromJsonAsync<JsonElement>();

    public static HttpClient SignedIn(this ShopHostFactory factory, Guid userId, string name = "zhangsan", string phone = "13800000000")
    {
        var client = factory.CreateClient();
        client.DefaultRequestHeaders.Add(HeaderCurrentUser.IdHeader, userId.ToString());
        client.DefaultRequestHeaders.Add(HeaderCurrentUser.NameHeader, name);
        client.DefaultRequestHeaders.Add(HeaderCurrentUser.PhoneHeader, phone);
        return client;
    }

    /// <summary>
    /// The HTTP status is not checked: code is compared with the body's code, and message need only
    /// be contained in the body's message.
    /// </summary>
    public static async Task AssertRefusedAsync(Task<HttpResponseMessage> request, int code, string message)
    {
        var body = await request.BodyAsync();
        Assert.Equal(code, body.GetProperty("code").GetInt32());
        Assert.Contains(message, body.GetProperty("message").GetString());
    }

    private const string Api = "/api/shop/shop-orders";

    // 登录的用户（新用户或给定的 buyer；地址簿一个地址、积分账 points 积分）下单：保温杯 99 元、库存 5、付款减库存，快递邮费 8，每单 pieces 件、用 usedPoints 积分抵扣；
    // 答客户端、用户Id、SKU、子订单Id
    public static async Task<(HttpClient Client, Guid UserId, Guid Sku, Guid[] Orders)> OrdersAsync(this ShopHostFactory factory, string channel, int points = 0,
        int count = 1, int pieces = 1, int usedPoints = 0, Guid? buyer = null)
    {
        // Each call creates a new goods item with one SKU priced 99 and stock 5, so every test's
        // SKU starts from 5; its id comes from the first skuInfoDtos entry.
        var sku = (await factory.CreateClient().PostAsJsonAsync("/api/shop/shop-goods-admin/create-goods", new
        {
            siteCode = "site1", channelCode = channel, goodsBasicInfo = new { type = 1, name = "保温杯", price = 99, status = 1 },
            goodsSkus = new[] { new { name = "红色", price = 99, stock = 5 } }, stockAndPurchaseLimits = new { reduceStockType = 1, minBuy = 1, limitPurchase = new { type = 0 } },
            deliveryConfigs = new { deliveryTypes = new[] { 0 }, postageType = 1, fixedPostage = 8 }
        }).DataAsync()).GetProperty("skuInfoDtos")[0].GetProperty("skuId").GetGuid();
        // A given buyer keeps its id, otherwise a new user id is made; the address id is always
        // new.
        var (userId, address) = (buyer ?? Guid.NewGuid(), Guid.NewGuid());
        await factory.WithDbAsync(async db =>
        {
            db.UserAddresses.Add(new UserAddress { Id = address, UserId = userId, UserName = "张三", Mobile = "13800000000", Address = "长江路1号" });
            // Points are granted only when positive, as a sign-in credit.
            if (points > 0) await db.AddUserPointsAsync(userId, "site1", points, PointSource.SignIn, "签到");
        });
        var client = factory.SignedIn(userId);
        var orders = new Guid[count];
        // Each order posts one SKU line of pieces items and keeps the first id in orderIds.
        for (var i = 0; i < count; i++)
        {
            orders[i] = (await client.PostAsJsonAsync($"{Api}/create-order-function", new
            {
                siteCode = "site1", channelCode = channel, deliveryType = 0, userAddressesId = address, usedPoints, skuList = new[] { new { skuId = sku, skuGoodsCount = pieces } }
            }).DataAsync()).GetProperty("orderIds")[0].GetGuid();
        }

        return (client, userId, sku, orders);
    }

    /// <summary>
    /// The action only stages changes; they are saved once it returns, and the scope then disposes
    /// the context.
    /// </summary>
    public static async Task WithDbAsync(this ShopHostFactory factory, Func<ShopDbContext, Task> action)
    {
        using var scope = factory.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ShopDbContext>();
        await action(db);
        await db.SaveChangesAsync();
    }

    /// <summary>
    /// Nothing is saved; each call gets a fresh context from a new scope.
    /// </summary>
    public static async Task<T> ReadDbAsync<T>(this ShopHostFactory factory, Func<ShopDbContext, Task<T>> read)
    {
        using var scope = factory.Services.CreateScope();
        return await read(scope.ServiceProvider.GetRequiredService<ShopDbContext>());
    }

    /// <summary>
    /// The ! assumes the SKU exists.
    /// </summary>
    public static Task<int> StockAsync(this ShopHostFactory factory, Guid sku) => factory.ReadDbAsync(async db => (await db.ShopGoodsSkus.FindAsync(sku))!.Stock);

    /// <summary>
    /// Posts the sub order ids together and answers the id of the total order that payment works
    /// on.
    /// </summary>
    public static async Task<Guid> TotalAsync(HttpClient client, string channel, params Guid[] orders) =>
        (await client.PostAsJsonAsync($"{Api}/create-total-order-pay-function", new { siteCode = "site1", channelCode = channel, orderIds = orders }).DataAsync())
        .GetProperty("totalOrderId").GetGuid();

    public static Task<HttpResponseMessage> Pay(HttpClient client, Guid total, int payMethod) =>
        client.PostAsJsonAsync($"{Api}/shop-order-pay-function", new { totalOrderRequestDto = new { siteCode = "site1", clientId = "openid-1", totalOrderId = total }, payMethod });

    // 宝付的支付通知（默认发到宝付回调；小程序预下单的通知发到 order-pay-callback-function?appId=总订单Id）
    public static Task<HttpResponseMessage> Callback(HttpClient client, JsonElement pay, int succAmt, string tradeNo = "", string to = "order-pay-callback-bao-fu-function") =>
        client.PostAsJsonAsync($"{Api}/{to}", new
        {
            tradeNo = tradeNo == "" ? pay.GetProperty("tradeNo").GetString() : tradeNo, outTradeNo = pay.GetProperty("totalOrderNo").GetString(), txnState = "SUCCESS", succAmt
        });

    // 经宝付支付总订单，再以宝付的支付回调（实付全额）记为已支付：子订单待发货
    public static async Task PayAsync(HttpClient client, Guid total)
    {
        // The pay answer nests the gateway data under data again.
        var pay = (await Pay(client, total, 1).DataAsync()).GetProperty("data");
        // The notice amount is in cents: totalAmount 107 gives 10700, and the cast drops any
        // fraction below a cent.
        await Callback(client, pay, (int)(decimal.Parse(pay.GetProperty("totalAmount").GetString()!) * 100)).DataAsync();
    }

    private const string Records = "/api/shop/equity-card-records";

    // 宝付对购卡的支付通知（appId 为记录Id；未给 succAmt 时实付全额）
    public static Task<HttpResponseMessage> CardCallback(HttpClient client, JsonElement pay, int? succAmt = null) =>
        client.PostAsJsonAsync($"{Records}/order-pay-callback-function?appId={pay.GetProperty("appId").GetString()}", new
        {
            tradeNo = pay.GetProperty("tradeNo").GetString(), outTradeNo = pay.GetProperty("orderNo").GetString(), txnState = "SUCCESS",
            succAmt = succAmt ?? (int)(decimal.Parse(pay.GetProperty("totalAmount").GetString()!) * 100)
        });

    // 登录的会员下单购卡，再以宝付的支付通知（实付全额）记为已支付：答下单的支付数据
    public static async Task<JsonElement> BuyCardAsync(HttpClient buyer, string site, Guid cardId)
    {
        // Buys one card on channel wxapp; the pay data carries the appId, tradeNo, orderNo and
        // totalAmount that CardCallback reads.
        var pay = (await buyer.PostAsJsonAsync($"{Records}/create-order-function",
            new { channelCode = "wxapp", siteCode = site, clientId = "o", equityCardId = cardId, goodsCount = 1 }).DataAsync()).GetProperty("data");
        // Success is checked by the notice's message OK, so the answer is read whole.
        Assert.Equal("OK", (await CardCallback(buyer, pay).BodyAsync()).GetProperty("message").GetString());
        return pay;
    }

    // 下单（一个子订单）并支付：答客户端、用户Id、SKU、子订单Id、总订单Id
    public static async Task<(HttpClient Client, Guid UserId, Guid Sku, Guid Order, Guid Total)> PaidOrderAsync(this ShopHostFactory factory, string channel,
        int points = 0, int pieces = 1, int usedPoints = 0, Guid? buyer = null)
    {
        // Always one sub order, so orders[0] is the only one.
        var (client, userId, sku, orders) = await factory.OrdersAsync(channel, points, 1, pieces, usedPoints, buyer);
        var total = await TotalAsync(client, channel, orders);
        await PayAsync(client, total);
        return (client, userId, sku, orders[0], total);
    }
}
