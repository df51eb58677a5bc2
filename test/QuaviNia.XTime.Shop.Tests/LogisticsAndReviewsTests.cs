/*
 * Integration tests for waybill tracing, logistics companies and order-goods reviews on the shop
 * host. BuyAsync places an order on its own channel and, unless told otherwise, drives it through
 * payment, admin shipping with a waybill and user confirmation. That finished state is what
 * tracing and reviewing need. Logistics companies are seeded straight into the database. The test
 * LogisticsClient taken from the host's services records the trace requests for inspection.
 */
using System.Net.Http.Json;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.Logistics;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using static QuaviNia.XTime.Shop.Tests.ApiClient;

namespace QuaviNia.XTime.Shop.Tests;

public class LogisticsAndReviewsTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    private const string Api = "/api/shop";
    private const string Reviews = "/api/shop/shop-order-goods-reviews";

    /// <summary>
    /// Lets tests pass a synchronous change to the database; it is run inside factory.WithDbAsync
    /// as a completed task.
    /// </summary>
    private Task WithDbAsync(Action<ShopDbContext> action) => factory.WithDbAsync(db =>
    {
        action(db);
        return Task.CompletedTask;
    });

    /// <summary>
    /// Ids from one purchase: the buyer's client, SKU, goods, total order, sub order and its first
    /// goods line.
    /// </summary>
    private record Bought(HttpClient Client, Guid Sku, Guid Goods, Guid Total, Guid Order, Guid Line);

    // 下单（每个测试用自己的渠道）；finish 时：支付、后台带运单发货、用户确认收货
    private async Task<Bought> BuyAsync(string channel, bool finish = true, Guid? companyId = null)
    {
        // OrdersAsync places the orders; TotalAsync (from ApiClient) finds their total order id.
        var (client, _, sku, orders) = await factory.OrdersAsync(channel);
        var (order, total) = (orders[0], await TotalAsync(client, channel, orders));
        // Takes the first goods line of the first sub order from the total order view; reviews
        // target this line's id.
        var line = (await client.GetAsync($"{Api}/shop-orders/get-total-order-function?totalOrderId={total}").DataAsync()).GetProperty("shopOrder")[0].GetProperty("shopOrderGoods")[0];
        if (finish)
        {
            // Pays first; the admin status 2 shipment with a waybill follows, then the user's
            // status 4 confirmation finishes the order.
            await PayAsync(client, total);
            // companyId may be null when a test does not care about the carrier.
            var ship = new { orderStatus = 2, orderLogistics = new[] { new { logisticsId = companyId, logisticsNo = "SF100" } } };
            await factory.CreateClient().PutAsJsonAsync($"{Api}/shop-orders-admin/update-order-status?orderId={order}", ship).DataAsync();
            await client.PutAsJsonAsync($"{Api}/shop-orders/update-order-status-function?orderId={order}", new { orderStatus = 4 }).DataAsync();
        }

        return new Bought(client, sku, line.GetProperty("goodsId").GetGuid(), total, order, line.GetProperty("id").GetGuid());
    }

    [Fact]
    public async Task Waybills_of_a_total_order_and_of_a_sub_order_are_traced_with_the_company_code_and_the_receivers_phone()
    {
        var sf = Guid.NewGuid();
        // Seeds the carrier with code "sf"; tracing must answer that code, not the display name
        // alone.
        await WithDbAsync(db => db.ShopLogisticsCompanies.Add(new ShopLogisticsCompany { Id = sf, SiteCode = "site1", Name = "顺丰速运", Code = "sf" }));
        var b = await BuyAsync("ch1", companyId: sf);
        var mine = await b.Client.GetAsync($"{Api}/shop-order-logistic/get-total-order-logistic/{b.Total}").DataAsync();
        var admin = await factory.CreateClient().GetAsync($"{Api}/shop-order-logistic-admin/get-order-logistic/{b.Order}").DataAsync();
        // The user's total-order route and the admin's sub-order route must answer the same single
        // waybill.
        foreach (var list in new[] { mine, admin })
        {
            var l = list.EnumerateArray().Single().GetProperty("logistic");
            Assert.Equal(("sf", "SF100", "1", "顺丰速运", 0), (l.GetProperty("cpCode").GetString(), l.GetProperty("mailNo").GetString(),
                l.GetProperty("logisticsStatus").GetString(), l.GetProperty("logisticsCompanyName").GetString(), l.GetProperty("logisticsTraceInfo").GetArrayLength()));
        }

        // The trace request sent waybill number, company code and a phone number. The test name
        // ties this number to the receiver.
        Assert.Contains(("SF100", "sf", "13800000000"), factory.Services.GetRequiredService<LogisticsClient>().Requests);
        // Another signed-in user gets 404 for this total order.
        await AssertRefusedAsync(factory.SignedIn(Guid.NewGuid()).GetAsync($"{Api}/shop-order-logistic/get-total-order-logistic/{b.Total}"), 404, "订单不存在");
    }

    [Fact]
    public async Task A_waybill_is_queried_by_number_and_company_and_companies_are_paged()
    {
        // Two site2 carriers, both matching the keyword 通, with Sort 1 and 2.
        await WithDbAsync(db => db.ShopLogisticsCompanies.AddRange(new ShopLogisticsCompany { Id = Guid.NewGuid(), SiteCode = "site2", Name = "中通快递", Code = "zto", Sort = 1 },
            new ShopLogisticsCompany { Id = Guid.NewGuid(), SiteCode = "site2", Name = "圆通速递", Code = "yto", Sort = 2 }));
        var page = await factory.CreateClient().GetAsync($"{Api}/shop-order-logistic/get-logistics-page?siteCode=site2&keyword=通").DataAsync();
        // The page lists them in Sort order.
        Assert.Equal(["zto", "yto"], page.GetProperty("items").EnumerateArray().Select(c => c.GetProperty("code").GetString()));

        // The admin route traces by number and company type alone.
        var answer = await factory.CreateClient().GetAsync($"{Api}/shop-order-logistic-admin/get-shop-order-logistic?number=YT1&type=yto").DataAsync();
        Assert.Equal(("YT1", "yto"), (answer.GetProperty("data").GetProperty("orderNo").GetString(), answer.GetProperty("data").GetProperty("info")[0].GetProperty("cpCode").GetString()));
        // The same kind of query on the non-admin route is refused as needing a phone number.
        await AssertRefusedAsync(factory.CreateClient().GetAsync($"{Api}/shop-order-logistic/get-shop-order-logistic?number=ZT1&type=zto"), 400, "需填写手机号");
    }

    [Fact]
    public async Task Shopper_reviews_a_finished_line_once_changes_it_and_the_admin_replies()
    {
        var b = await BuyAsync("ch3");
        var body = new { siteCode = "site1", channelCode = "ch3" };
        // The finished line is the only unreviewed line for this user and channel.
        var open = await b.Client.PostAsJsonAsync($"{Reviews}/shop-order-goods-not-reviews-page", body).DataAsync();
        Assert.Equal(b.Line, open.GetProperty("items").EnumerateArray().Single().GetProperty("id").GetGuid());

        var review = new { siteCode = "site1", channelCode = "ch3", orderId = b.Total, orderGoodsId = b.Line, message = "很好用", images = new[] { "a.jpg" }, star = 5, isAnonymous = false };
        await b.Client.PostAsJsonAsync($"{Reviews}/create-shop-order-goods-reviews", review).DataAsync();
        // A second review of the same line is refused.
        await AssertRefusedAsync(b.Client.PostAsJsonAsync($"{Reviews}/create-shop-order-goods-reviews", review), 400, "已评价");
        // Once reviewed, the line leaves the unreviewed page.
        Assert.Equal(0, (await b.Client.PostAsJsonAsync($"{Reviews}/shop-order-goods-not-reviews-page", body).DataAsync()).GetProperty("totalCount").GetInt32());
        var id = (await b.Client.PostAsJsonAsync($"{Reviews}/shop-order-goods-reviews-page", body).DataAsync()).GetProperty("items")[0].GetProperty("id").GetGuid();

        // The admin reply is stored on the review and shown below with the buyer's sign-in name.
        await factory.CreateClient().PutAsJsonAsync($"{Api}/shop-order-goods-reviews-admin/update-shop-order-goods-reviews/{id}", new { businessReplyMessage = "谢谢" }).DataAsync();
        var forAdmin = await factory.CreateClient().PostAsync($"{Api}/shop-order-goods-reviews-admin/shop-order-goods-reviews/{b.Order}", null).DataAsync();
        Assert.Equal(("zhangsan", "谢谢"), (forAdmin[0].GetProperty("shopOrderGoodsReviews").GetProperty("userName").GetString(),
            forAdmin[0].GetProperty("shopOrderGoodsReviews").GetProperty("businessReplyMessage").GetString()));

        // Only isAnonymous is sent. After the change, public listings show 匿名用户 instead of the
        // name while the reply stays.
        await b.Client.PostAsJsonAsync($"{Reviews}/change-shop-order-goods-reviews/{id}", new { isAnonymous = true }).DataAsync();
        var detail = await b.Client.GetAsync($"{Reviews}/get-shop-order-goods-reviews/{id}").DataAsync();
        Assert.Equal((b.Line, true), (detail.GetProperty("id").GetGuid(), detail.GetProperty("shopOrderGoodsReviews").GetProperty("isAnonymous").GetBoolean()));

        var sku = new { siteCode = "site1", channelCode = "ch3", skuId = b.Sku, reviewType = 1 };
        // reviewType 1 with one 5-star review gives allCount 1 and goodCount 1.
        var shown = await factory.CreateClient().PostAsJsonAsync($"{Api}/shop-goods-public/shop-goods-sku-reviews-page", sku).DataAsync();
        var item = shown.GetProperty("shopGoodsSkuReviews").GetProperty("items")[0];
        Assert.Equal((1, 1, "匿名用户", "谢谢"), (shown.GetProperty("allCount").GetInt32(), shown.GetProperty("goodCount").GetInt32(),
            item.GetProperty("userName").GetString(), item.GetProperty("businessReplyMessage").GetString()));
        var goods = await factory.CreateClient().GetAsync($"{Api}/shop-goods-public/get/{b.Goods}").DataAsync();
        // One review with one image gives evaluateCount 1 and evaluatePictureCount 1 on the goods.
        Assert.Equal((1, 1), (goods.GetProperty("evaluateCount").GetInt32(), goods.GetProperty("evaluatePictureCount").GetInt32()));
    }

    [Fact]
    public async Task Only_the_signed_in_owner_reviews_and_only_a_finished_order()
    {
        // finish: false leaves the order unpaid and unshipped, so its line cannot be reviewed.
        var b = await BuyAsync("ch4", finish: false);
        var review = new { siteCode = "site1", channelCode = "ch4", orderId = b.Order, orderGoodsId = b.Line, star = 3 };
        // The owner is refused because the order is not finished.
        await AssertRefusedAsync(b.Client.PostAsJsonAsync($"{Reviews}/create-shop-order-goods-reviews", review), 400, "订单完成后才能评价");
        // Another user cannot see the line, so the answer is 404.
        await AssertRefusedAsync(factory.SignedIn(Guid.NewGuid()).PostAsJsonAsync($"{Reviews}/create-shop-order-goods-reviews", review), 404, "订单商品不存在");
        // Without sign-in the call is refused with 401.
        await AssertRefusedAsync(factory.CreateClient().PostAsJsonAsync($"{Reviews}/create-shop-order-goods-reviews", review), 401, "请先登录");
    }
}
