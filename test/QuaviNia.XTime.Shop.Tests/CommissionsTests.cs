/*
 * Checks distribution commissions from a paid order through calculation, settlement and rollback.
 * ChainAsync seeds a three-user invite chain straight into the database, and PaidOrderAsync places
 * and pays an order for the chain's buyer. The Calc endpoint then turns paid order lines into
 * commission rows, which the admin and distributor pages read back. Each test tags user names with
 * its own suffix and filters pages by that keyword, so tests sharing the class fixture don't see
 * each other's rows. The status filters treat 0 as pending, 1 as settled and 2 as rolled back.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Common.Enum;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using Volo.Abp.Identity;

namespace QuaviNia.XTime.Shop.Tests;

public class CommissionsTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    private const string Me = "/api/shop/shop-distribution";
    private const string Admin = "/api/shop/shop-distribution-admin";
    /// <summary>
    /// The calculation window runs from 2000-01-01 to one day ahead in sortable timestamp form, so
    /// every order created during the run falls inside it.
    /// </summary>
    private static readonly string Calc = $"{Me}/commission-calc-function?siteCode=site1&beginSearchTime=2000-01-01&endSearchTime={DateTime.Now.AddDays(1):s}";

    // 分销链（名字带 tag）：买家 ← 乙（直属上级）← 甲（买家在其第 2 层）；甲乙审核通过，买家申请中；等级第 1 层 10%、第 2 层 5%
    private async Task<(Guid A, Guid B, Guid Buyer, Guid DistributorA)> ChainAsync(string tag)
    {
        var (a, b, buyer, level, distributorA) = (Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
        // The local builders put every seeded row on site1 with the same level id, so that level's
        // layer percents apply to every distributor in the chain.
        Distributor Distributor(Guid id, Guid user, ReviewStatus review) =>
            new() { Id = id, SiteCode = "site1", UserId = user, LevelId = level, ReviewStatus = review, Status = Status.Enable, CreationTime = DateTime.Now };
        DistributionUserRelationship Below(Guid user, Guid inviter, int layer) =>
            new() { Id = Guid.NewGuid(), SiteCode = "site1", UserId = user, InviterId = inviter, Layer = layer };
        await factory.WithDbAsync(db =>
        {
            db.Users.AddRange(new IdentityUser { Id = a, UserName = "a", Name = "甲" + tag }, new IdentityUser { Id = b, UserName = "b", Name = "乙" + tag },
                new IdentityUser { Id = buyer, UserName = "c", Name = "丙" + tag });
            db.DistributionLevels.Add(new DistributionLevel
            {
                Id = level, SiteCode = "site1", Name = "普通", Status = Status.Enable, Config = """{"CommissionConfigList":[{"Layer":1,"Percent":10},{"Layer":2,"Percent":5}]}"""
            });
            db.Distributors.AddRange(Distributor(distributorA, a, ReviewStatus.Approved), Distributor(Guid.NewGuid(), b, ReviewStatus.Approved),
                Distributor(Guid.NewGuid(), buyer, ReviewStatus.Pending));
            // The buyer gets one relationship row per inviter, carrying its layer: 1 to 乙 and 2 to
            // 甲. Each inviter's percent is chosen by that layer.
            db.DistributionUserRelationships.AddRange(Below(b, a, 1), Below(buyer, b, 1), Below(buyer, a, 2));
            return Task.CompletedTask;
        });
        return (a, b, buyer, distributorA);
    }

    // 买家下单保温杯 99 元（邮费 8）并经宝付回调支付
    private Task<(HttpClient Client, Guid UserId, Guid Sku, Guid Order, Guid Total)> PaidOrderAsync(Guid buyer) => factory.PaidOrderAsync("cm1", buyer: buyer);

    /// <summary>
    /// Pages admin commission rows by keyword, which matches the tagged distributor name. The query
    /// argument appends extra filters such as &amp;status=1.
    /// </summary>
    private async Task<JsonElement[]> CommissionsAsync(string keyword, string query = "") =>
        (await factory.CreateClient().GetAsync($"{Admin}/get-shop-distribution-commission-page?keyword={keyword}{query}").DataAsync())
        .GetProperty("items").EnumerateArray().ToArray();

    /// <summary>
    /// Projects a row to distributor name, commission amount and status, so a whole result list
    /// compares in one assert.
    /// </summary>
    private static (string?, decimal, int) Row(JsonElement r) =>
        (r.GetProperty("distributionName").GetString(), r.GetProperty("commission").GetDecimal(), r.GetProperty("status").GetInt32());

    [Fact]
    public async Task Paid_order_earns_each_inviter_its_layer_percent_once_and_settles_when_finished()
    {
        var (_, b, buyer, _) = await ChainAsync("1");
        var order = (await PaidOrderAsync(buyer)).Order;
        // Calc runs twice. The single row per inviter asserted below shows that the second run
        // adds no duplicate.
        await factory.CreateClient().PostAsync(Calc, null).DataAsync();
        await factory.CreateClient().PostAsync(Calc, null).DataAsync();

        // 甲 sits at layer 2 with 5%: 99 × 5% = 4.95, still pending.
        Assert.Equal([("甲1", 4.95m, 0)], (await CommissionsAsync("甲1")).Select(Row));
        var row = (await CommissionsAsync("乙1"))[0];
        // 乙 is layer 1 at 10%: 99 × 10% = 9.90. The base is the goods pay amount of 99, without
        // the 8 postage.
        Assert.Equal((("乙1", 9.90m, 0), "保温杯", 99m, 10f), (Row(row), row.GetProperty("goodsName").GetString(), row.GetProperty("payAmount").GetDecimal(), row.GetProperty("percent").GetSingle()));
        Assert.Empty(await CommissionsAsync("乙1", "&status=1"));
        // The order line records 乙, the direct inviter, as its first distribution user.
        Assert.Equal(b, await factory.ReadDbAsync(db => db.ShopOrderGoods.Where(g => g.OrderId == order).Select(g => g.FirstDistributionUserId).SingleAsync()));

        // Marking the order Finished in the database and rerunning Calc moves the same 9.90 row to
        // settled (status 1).
        await factory.WithDbAsync(async db => (await db.ShopOrders.FindAsync(order))!.Status = OrderStatus.Finished);
        await factory.CreateClient().PostAsync(Calc, null).DataAsync();
        Assert.Equal([("乙1", 9.90m, 1)], (await CommissionsAsync("乙1", "&status=1")).Select(Row));
    }

    [Fact]
    public async Task Distributor_reads_own_commission_promoted_orders_and_members()
    {
        var (a, b, buyer, _) = await ChainAsync("2");
        await PaidOrderAsync(buyer);
        await factory.CreateClient().PostAsync(Calc, null).DataAsync();
        var (clientA, clientB) = (factory.SignedIn(a), factory.SignedIn(b));

        // For 乙, the whole 9.90 is both the total and the amount pending settlement, nothing is
        // withdrawable yet, and one order and one member are counted.
        var summary = await clientB.GetAsync($"{Me}/get-user-commission?siteCode=site1").DataAsync();
        Assert.Equal((9.90m, 9.90m, 0m, 1, 1), (summary.GetProperty("totalCommission").GetDecimal(), summary.GetProperty("pendingSettlementCommission").GetDecimal(),
            summary.GetProperty("withdrawalBalance").GetDecimal(), summary.GetProperty("distributionOrderCount").GetInt32(), summary.GetProperty("distributionMemberCount").GetInt32()));
        var orders = (await clientA.GetAsync($"{Me}/get-shop-distribution-order-page?status=0").DataAsync()).GetProperty("items");
        // 甲's promoted-order page shows the buyer's order at layer 2 with its 4.95 commission.
        Assert.Equal((1, 2, 4.95m), (orders.GetArrayLength(), orders[0].GetProperty("layer").GetInt32(), orders[0].GetProperty("commission").GetDecimal()));
        var members = (await clientA.GetAsync($"{Me}/get-shop-distribution-member-page?siteCode=site1").DataAsync()).GetProperty("items");
        // Members are listed with their layer from the relationship rows: 乙 directly at 1, and the
        // buyer at 2.
        Assert.Equal([("乙2", 1), ("丙2", 2)], members.EnumerateArray().Select(m => (m.GetProperty("name").GetString(), m.GetProperty("layer").GetInt32())));
        // A client with no signed-in user gets code 401 in the body.
        Assert.Equal(401, (await factory.CreateClient().GetAsync($"{Me}/get-user-commission?siteCode=site1").BodyAsync()).GetProperty("code").GetInt32());
    }

    [Fact]
    public async Task Refunded_lines_commission_is_rolled_back_by_each_form()
    {
        var (_, _, buyer, _) = await ChainAsync("3");
        // Five separately paid orders give five lines, one for each rollback route tried below.
        var paid = new[] { await PaidOrderAsync(buyer), await PaidOrderAsync(buyer), await PaidOrderAsync(buyer), await PaidOrderAsync(buyer), await PaidOrderAsync(buyer) };
        await factory.CreateClient().PostAsync(Calc, null).DataAsync();
        // Each paid order has exactly one goods line, so Single maps each order to its line id, in
        // the same order as paid.
        var lines = await factory.ReadDbAsync(db => Task.FromResult(paid.Select(p => db.ShopOrderGoods.Single(g => g.OrderId == p.Order).Id).ToArray()));
        var client = factory.CreateClient();
        // Counts 乙's rolled-back rows (status 2). Each route tried must raise the count by exactly
        // one.
        async Task<int> RolledBackAsync() => (await CommissionsAsync("乙3", "&status=2")).Length;

        (await client.PostAsync($"{Admin}/shop-distribution-commission-roll-back?shopOrderGoodsId={lines[0]}", null)).EnsureSuccessStatusCode();
        Assert.Equal(1, await RolledBackAsync());
        (await client.PostAsJsonAsync($"{Admin}/shop-distribution-commission-roll-back?siteCode=site1", new[] { new { id = lines[1] } })).EnsureSuccessStatusCode();
        (await client.PostAsJsonAsync($"{Me}/shop-distribution-commission-roll-back?siteCode=site1", new[] { new { id = lines[2] } })).EnsureSuccessStatusCode();
        Assert.Equal(3, await RolledBackAsync());
        var common = $"/api/shop/shop-common/shop-distribution-order-after-sales?shopTotalOrderId={paid[3].Total}&TradeNo=";
        // The after-sales route needs the total order id plus its matching trade number. A wrong
        // trade number answers 404, while the real one returns the string 2 and rolls back that
        // order's line.
        Assert.Equal(404, (await client.PostAsync(common + "T000", null).BodyAsync()).GetProperty("code").GetInt32());
        var tradeNo = await factory.ReadDbAsync(async db => (await db.ShopTotalOrders.FindAsync(paid[3].Total))!.TradeNo);
        Assert.Equal("2", (await client.PostAsync(common + tradeNo, null).DataAsync()).GetString());
        Assert.Equal(4, await RolledBackAsync());
        // The rolled-back row records the full line amount of 99 as refunded.
        Assert.Equal(99m, (await CommissionsAsync("乙3", "&status=2"))[0].GetProperty("refundAmount").GetDecimal());

        // 售后退款回调把售后单交给佣金回退：只回退该售后单的商品行
        const string afterSales = "/api/shop/shop-after-sales-orders";
        // The fifth order goes through a refund after-sales request instead, to reach the
        // refund-callback route.
        await factory.SignedIn(buyer).PostAsJsonAsync($"{afterSales}/create-shop-after-sales-order", new
        {
            siteCode = "site1", channelCode = "cm1", afterSaleType = 1, afterSaleGoodsStatus = 4, reasonTextId = 3, afterSaleReason = "不想要了",
            orderId = paid[4].Order, orderGoodsId = lines[4], skuId = paid[4].Sku, skuCount = 1
        }).DataAsync();
        var afterSale = await factory.ReadDbAsync(db => db.ShopAfterSalesOrders.Where(a => a.OrderGoodsId == lines[4]).Select(a => a.Id).SingleAsync());
        await client.PostAsJsonAsync($"{afterSales}-admin/after-sale-status-change/{afterSale}", new { afterSaleStatus = 2 }).DataAsync();
        await client.PostAsJsonAsync($"{afterSales}-admin/after-sale-status-change/{afterSale}", new { afterSaleStatus = 3 }).DataAsync();
        // Moving the request to status 2 and then 3 leaves the count at 4. Only the refund
        // callback, keyed by the after-sales id, rolls the line back.
        Assert.Equal(4, await RolledBackAsync());
        await client.PostAsync($"{afterSales}-admin/refund-callback-function?appId={afterSale}", null);
        Assert.Equal(5, await RolledBackAsync());
        // A later Calc still leaves five rows for 乙 in all, so rolled-back lines are not
        // calculated again.
        await factory.CreateClient().PostAsync(Calc, null).DataAsync();
        Assert.Equal(5, (await CommissionsAsync("乙3")).Length);
    }

    [Fact]
    public async Task Exchanged_line_still_earns_its_commission()
    {
        var (_, _, buyer, _) = await ChainAsync("5");
        var (client, _, sku, order, _) = await PaidOrderAsync(buyer);
        var admin = factory.CreateClient();
        // The order is moved to status 2 with a logistics number before the exchange request (type
        // 3) is made.
        await admin.PutAsJsonAsync($"/api/shop/shop-orders-admin/update-order-status?orderId={order}", new { orderStatus = 2, orderLogistics = new[] { new { logisticsNo = "SF1" } } }).DataAsync();
        var line = await factory.ReadDbAsync(db => db.ShopOrderGoods.Where(g => g.OrderId == order).Select(g => g.Id).SingleAsync());
        const string afterSales = "/api/shop/shop-after-sales-orders";
        await client.PostAsJsonAsync($"{afterSales}/create-shop-after-sales-order", new
        {
            siteCode = "site1", channelCode = "cm1", afterSaleType = 3, afterSaleGoodsStatus = 2, reasonTextId = 1, afterSaleReason = "换个颜色", orderId = order, orderGoodsId = line, skuId = sku, skuCount = 1
        }).DataAsync();
        var id = await factory.ReadDbAsync(db => db.ShopAfterSalesOrders.Where(a => a.OrderGoodsId == line).Select(a => a.Id).SingleAsync());
        // 同意、买家寄回、确认收到退货、换货完成
        foreach (var (c, body) in new (HttpClient, object)[]
                     { (admin, new { afterSaleStatus = 2 }), (client, new { afterSaleStatus = 2, logisticsNo = "SF2" }), (admin, new { afterSaleStatus = 2 }), (admin, new { afterSaleStatus = 3 }) })
        {
            // Admin steps go to the -admin route and the buyer's step to the user route. The
            // buyer's step carries the return logistics number.
            await c.PostAsJsonAsync($"{afterSales}{(c == admin ? "-admin" : "")}/after-sale-status-change/{id}", body).DataAsync();
        }

        await factory.CreateClient().PostAsync(Calc, null).DataAsync();
        // Unlike a refund, a completed exchange leaves 乙's 9.90 commission in place, still
        // pending.
        Assert.Equal([("乙5", 9.90m, 0)], (await CommissionsAsync("乙5")).Select(Row));
    }

    [Fact]
    public async Task Distributor_statistics_are_paged_read_and_exported()
    {
        var (_, _, buyer, distributorA) = await ChainAsync("4");
        await PaidOrderAsync(buyer);
        await factory.CreateClient().PostAsync(Calc, null).DataAsync();
        var client = factory.CreateClient();
        const string api = "/api/shop/distribution-admin";

        var row = (await client.GetAsync($"{api}/get-distribution-user-statitics-info-page?siteCode=site1&keyword=甲4").DataAsync()).GetProperty("items")[0];
        var detail = await client.PostAsync($"{api}/select-statistics/{distributorA}", null).DataAsync();
        // The paged row and the single-distributor detail are checked against the same expected
        // figures.
        foreach (var s in new[] { row, detail })
        {
            // For 甲: two invited users, matching the two relationship rows under 甲, and one order.
            // The order amount is 107 = 99 goods + 8 postage, and the income of 4.95 is the
            // layer-2 5%.
            Assert.Equal((2, 1, 1, 1, 107m, 4.95m), (s.GetProperty("totalInvitedCount").GetInt32(), s.GetProperty("totalSuccessInvitedCount").GetInt32(),
                s.GetProperty("totalTransInvitedCount").GetInt32(), s.GetProperty("totalOrderCount").GetInt32(), s.GetProperty("totalOrderAmount").GetDecimal(),
                s.GetProperty("totalIncome").GetDecimal()));
        }
        // An unknown distributor id gives 404 in the body.
        Assert.Equal(404, (await client.PostAsync($"{api}/select-statistics/{Guid.NewGuid()}", null).BodyAsync()).GetProperty("code").GetInt32());
        var export = await client.PostAsJsonAsync($"{api}/distribution-user-statistics-export", new { siteCode = "site1", keyword = "甲4" });
        // Export answers with an xlsx spreadsheet media type rather than a JSON envelope.
        Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", export.Content.Headers.ContentType!.MediaType);
    }
}
