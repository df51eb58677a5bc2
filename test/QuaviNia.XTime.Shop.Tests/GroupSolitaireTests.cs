/*
 * Integration tests that drive the group solitaire endpoints over HTTP: the leader routes under
 * Api and the admin routes under Admin. Each test first posts a fresh two-SKU goods through
 * SkusAsync. Signed-in leaders then create solitaires through CreateAsync. Buyers' orders reach a
 * solitaire through the groupSolitaireId on an order line. Data is seeded or time-shifted straight
 * through the factory's database context where no API route is used. Refusals are checked on the
 * "code" or "message" fields of the response body, not on the HTTP status.
 */
using System.Net.Http.Json;
using QuaviNia.XTime.Common.Enum;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.User;

namespace QuaviNia.XTime.Shop.Tests;

/// <summary>
/// xUnit builds one ShopHostFactory for the whole class, so all tests share one host and store.
/// Each test therefore signs in new Guid users and creates its own goods so that pages and counts
/// only see its own rows.
/// </summary>
public class GroupSolitaireTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    /// <summary>
    /// Leader and buyer routes; they are called with clients from factory.SignedIn.
    /// </summary>
    private const string Api = "/api/shop/shop-group-solitaire";
    /// <summary>
    /// Admin routes; the tests call them with an unsigned factory.CreateClient().
    /// </summary>
    private const string Admin = "/api/shop/shop-group-solitaire-admin";

    // 商品：红色 99 元、蓝色 89 元
    private async Task<Guid[]> SkusAsync()
    {
        // Every call creates a new goods, so each test gets SKU ids no other test has ordered or
        // attached to a solitaire.
        var data = await factory.CreateClient().PostAsJsonAsync("/api/shop/shop-goods-admin/create-goods", new
        {
            siteCode = "site1", channelCode = "ch1", goodsBasicInfo = new { type = 1, name = "保温杯", price = 99, status = 1 },
            goodsSkus = new[] { new { name = "红色", price = 99, stock = 5, sort = 0 }, new { name = "蓝色", price = 89, stock = 3, sort = 1 } },
            stockAndPurchaseLimits = new { reduceStockType = 0, minBuy = 1, limitPurchase = new { type = 0 } },
            deliveryConfigs = new { deliveryTypes = new[] { 0 }, postageType = 0 }
        }).DataAsync();
        // SKU ids are taken in response order. The tests treat index 0 as the 99 SKU and index 1
        // as the 89 SKU, as the price assertions in the first and fourth tests show.
        return data.GetProperty("skuInfoDtos").EnumerateArray().Select(s => s.GetProperty("skuId").GetGuid()).ToArray();
    }

    /// <summary>
    /// The window starts in 2030, so a new solitaire is not yet running. Tests that order against
    /// it move StartTime back a day in the database and keep the 2030 end.
    /// </summary>
    private static object Solitaire(string title, params Guid[] skuIds) => new
    {
        siteCode = "site1", title, synopsis = "周末团", images = new[] { "a.png" }, startTime = "2030-01-01T08:00:00", endTime = "2030-01-07T20:00:00", skuIds, isPublic = true
    };

    // 团长建一个接龙，答其 id
    private static async Task<Guid> CreateAsync(HttpClient leader, string title, params Guid[] skuIds)
    {
        // The id is read back from the leader's page filtered by keyword=title, taking items[0].
        // Titles must therefore be unique within one leader's solitaires.
        await leader.PostAsJsonAsync($"{Api}/create-shop-group-solitaire", Solitaire(title, skuIds)).DataAsync();
        var page = await leader.GetAsync($"{Api}/get-shop-group-solitaire-page?siteCode=site1&keyword={title}").DataAsync();
        return page.GetProperty("items")[0].GetProperty("id").GetGuid();
    }

    /// <summary>
    /// Reads the envelope's "code" field from the body. Expected 401/404 values are compared there.
    /// </summary>
    private static async Task<int> CodeAsync(Task<HttpResponseMessage> request) => (await request.BodyAsync()).GetProperty("code").GetInt32();

    [Fact]
    public async Task Leader_creates_pages_reads_updates_publishes_and_deletes_own_solitaires()
    {
        var skus = await SkusAsync();
        // Two separate users. The page below shows the leader only his own solitaire, even though
        // "other" created one on the same site.
        var (leader, other) = (factory.SignedIn(Guid.NewGuid()), factory.SignedIn(Guid.NewGuid()));
        var id = await CreateAsync(leader, "水果团", skus);
        await CreateAsync(other, "零食团", skus[0]);

        var page = await leader.GetAsync($"{Api}/get-shop-group-solitaire-page?siteCode=site1").DataAsync();
        // totalCount is 1, not 2: the page is limited to the signed-in leader.
        Assert.Equal(1, page.GetProperty("totalCount").GetInt32());
        var info = await leader.GetAsync($"{Api}/get-shop-group-solitaire/{id}").DataAsync();
        // Goods come back in SKU order with each SKU's own price (99, 89), not the goods price.
        Assert.Equal(new[] { 99m, 89m }, info.GetProperty("goods").EnumerateArray().Select(g => g.GetProperty("price").GetDecimal()));
        Assert.Equal("保温杯", info.GetProperty("goods")[1].GetProperty("goodsName").GetString());

        // The update replaces the SKU list with only the blue SKU, so the goods list shrinks to
        // one entry.
        await leader.PutAsJsonAsync($"{Api}/update-shop-group-solitaire/{id}", Solitaire("蔬菜团", skus[1])).DataAsync();
        // A different signed-in user can read the solitaire while it is public.
        info = await other.GetAsync($"{Api}/get-shop-group-solitaire/{id}").DataAsync();
        Assert.Equal("蔬菜团", info.GetProperty("title").GetString());
        Assert.Equal("蓝色", info.GetProperty("goods")[0].GetProperty("skuName").GetString());

        await leader.PostAsJsonAsync($"{Api}/pubilc-shop-group-solitaire", new { id, isPublic = false }).DataAsync();
        // After isPublic is set false, a non-owner gets 404 while the owner still reads it.
        Assert.Equal(404, await CodeAsync(other.GetAsync($"{Api}/get-shop-group-solitaire/{id}")));
        Assert.False((await leader.GetAsync($"{Api}/get-shop-group-solitaire/{id}").DataAsync()).GetProperty("isPublic").GetBoolean());

        await leader.DeleteAsync($"{Api}/delete-shop-group-solitaire/{id}").DataAsync();
        // After delete, even the owner gets 404.
        Assert.Equal(404, await CodeAsync(leader.GetAsync($"{Api}/get-shop-group-solitaire/{id}")));
    }

    [Fact]
    public async Task Leader_methods_refuse_without_sign_in_other_leaders_solitaires_and_unknown_skus()
    {
        var skus = await SkusAsync();
        var id = await CreateAsync(factory.SignedIn(Guid.NewGuid()), "鲜花团", skus[0]);
        var stranger = factory.SignedIn(Guid.NewGuid());

        // An unsigned client is refused with 401 before any SKU check.
        Assert.Equal(401, await CodeAsync(factory.CreateClient().PostAsJsonAsync($"{Api}/create-shop-group-solitaire", Solitaire("团", skus))));
        // Another leader's solitaire answers 404 to update and delete rather than a distinct
        // forbidden code.
        Assert.Equal(404, await CodeAsync(stranger.PutAsJsonAsync($"{Api}/update-shop-group-solitaire/{id}", Solitaire("团", skus))));
        Assert.Equal(404, await CodeAsync(stranger.DeleteAsync($"{Api}/delete-shop-group-solitaire/{id}")));
        // A random Guid as SKU is refused by message, read with BodyAsync because the call is not
        // expected to carry data.
        var unknown = await stranger.PostAsJsonAsync($"{Api}/create-shop-group-solitaire", Solitaire("团", Guid.NewGuid())).BodyAsync();
        Assert.Equal("商品SKU不存在", unknown.GetProperty("message").GetString());
    }

    [Fact]
    public async Task Distribution_user_info_answers_the_stored_user_as_distributor_with_code()
    {
        var (userId, plainId) = (Guid.NewGuid(), Guid.NewGuid());
        // Seeds an approved, enabled distributor and an enabled code for userId. plainId gets no
        // rows.
        await factory.WithDbAsync(db =>
        {
            db.Distributors.Add(new Distributor { Id = Guid.NewGuid(), SiteCode = "site1", UserId = userId, ReviewStatus = ReviewStatus.Approved, Status = Status.Enable });
            db.DistributionUserCodes.Add(new DistributionUserCode { Id = Guid.NewGuid(), UserId = userId, Code = "AB12CD34", Status = Status.Enable });
            return Task.CompletedTask;
        });

        var info = await factory.SignedIn(userId, "lisi").PostAsync($"{Api}/distribution-user-info", null).DataAsync();
        // userName comes from the name given at sign-in; isDistribution and code come from the
        // seeded rows.
        Assert.Equal(("lisi", true, "AB12CD34"), (info.GetProperty("userName").GetString(), info.GetProperty("isDistribution").GetBoolean(), info.GetProperty("code").GetString()));
        var plain = await factory.SignedIn(plainId).PostAsync($"{Api}/distribution-user-info", null).DataAsync();
        // A user without distributor rows answers isDistribution false.
        Assert.False(plain.GetProperty("isDistribution").GetBoolean());
    }

    [Fact]
    public async Task Admin_pages_reads_switches_status_and_pages_the_orders_naming_the_solitaire()
    {
        var skus = await SkusAsync();
        var (buyerId, address) = (Guid.NewGuid(), Guid.NewGuid());
        var (leader, buyer, admin) = (factory.SignedIn(Guid.NewGuid()), factory.SignedIn(buyerId, "wangwu"), factory.CreateClient());
        var id = await CreateAsync(leader, "年货团", skus);
        await factory.WithDbAsync(db =>
        {
            db.UserAddresses.Add(new UserAddress { Id = address, UserId = buyerId, UserName = "王五", Mobile = "13900000000", Address = "长江路2号" });
            // Moves the start to yesterday so the solitaire is running; the 2030 end keeps it
            // open.
            db.ShopGroupSolitaires.Find(id)!.StartTime = DateTime.Now.AddDays(-1); // 进行中
            return Task.CompletedTask;
        });
        // One order with two lines. Only the red line (2 × 99) names the solitaire; the blue line
        // (1 × 89) is an ordinary line.
        await buyer.PostAsJsonAsync("/api/shop/shop-orders/create-order-function", new
        {
            siteCode = "site1", channelCode = "ch1", deliveryType = 0, userAddressesId = address,
            skuList = new object[] { new { skuId = skus[0], skuGoodsCount = 2, groupSolitaireId = id }, new { skuId = skus[1], skuGoodsCount = 1 } }
        }).DataAsync();

        var page = await admin.GetAsync($"{Admin}/get-shop-group-solitaire-page?siteCode=site1&groupSolitaireType=0&keyword=年货").DataAsync();
        Assert.Equal(id, page.GetProperty("items")[0].GetProperty("id").GetGuid());
        // The status route takes no body and flips the status; starting from enabled it yields 0
        // below.
        await admin.PutAsync($"{Admin}/update-shop-group-solitaire-status/{id}", null).DataAsync();
        Assert.Equal(0, (await admin.GetAsync($"{Admin}/get-shop-group-solitaire/{id}").DataAsync()).GetProperty("status").GetInt32());
        // Once disabled, the solitaire answers 404 on the leader/buyer read route.
        Assert.Equal(404, await CodeAsync(buyer.GetAsync($"{Api}/get-shop-group-solitaire/{id}")));

        var orders = await admin.GetAsync($"{Admin}/get-shop-group-solitaire-orders?id={id}").DataAsync();
        var order = orders.GetProperty("items")[0];
        // orderMoney is the whole order, 2 × 99 + 89 = 287, not just the solitaire line.
        Assert.Equal((1, "wangwu", 287m), (orders.GetProperty("totalCount").GetInt32(), order.GetProperty("userName").GetString(), order.GetProperty("orderMoney").GetDecimal()));
        // The goods list holds only the line that named the solitaire, so Single() succeeds.
        var line = order.GetProperty("groupSolitaireOrderGoods").EnumerateArray().Single();
        Assert.Equal((skus[0], 99m, 2), (line.GetProperty("skuId").GetGuid(), line.GetProperty("actualPrice").GetDecimal(), line.GetProperty("count").GetInt32()));
        // An unknown solitaire id answers 404 on the orders route.
        Assert.Equal(404, await CodeAsync(admin.GetAsync($"{Admin}/get-shop-group-solitaire-orders?id={Guid.NewGuid()}")));
    }

    [Fact]
    public async Task A_solitaire_order_line_must_name_an_enabled_running_solitaire_that_holds_its_sku()
    {
        var skus = await SkusAsync();
        var (buyerId, address) = (Guid.NewGuid(), Guid.NewGuid());
        var (buyer, admin) = (factory.SignedIn(buyerId), factory.CreateClient());
        var id = await CreateAsync(factory.SignedIn(Guid.NewGuid()), "早餐团", skus[0]);
        await factory.WithDbAsync(db => Task.FromResult(db.UserAddresses.Add(new UserAddress { Id = address, UserId = buyerId, UserName = "王五", Mobile = "13900000000", Address = "长江路2号" })));
        // Builds one-line orders for a given solitaire and SKU. orderSource defaults to 2, and the
        // last check passes 0.
        var order = (Guid solitaire, Guid sku, int orderSource = 2) => buyer.PostAsJsonAsync("/api/shop/shop-orders/create-order-function", new
        {
            siteCode = "site1", channelCode = "ch1", deliveryType = 0, userAddressesId = address, orderSource, skuList = new[] { new { skuId = sku, skuGoodsCount = 1, groupSolitaireId = solitaire } }
        });
        // The first check runs while the 2030 start still stands, so "not running" is reported
        // before anything else is examined.
        await ApiClient.AssertRefusedAsync(order(id, skus[0]), 400, "接龙未在进行中"); // 2030 年开始
        // From here on the solitaire is running.
        await factory.WithDbAsync(async db => (await db.ShopGroupSolitaires.FindAsync(id))!.StartTime = DateTime.Now.AddDays(-1));
        await ApiClient.AssertRefusedAsync(order(Guid.NewGuid(), skus[0]), 400, "接龙不存在");
        // The solitaire holds only skus[0], so the blue SKU is refused.
        await ApiClient.AssertRefusedAsync(order(id, skus[1]), 400, "该商品不在接龙中");
        // The only accepted order; it is the one counted at the end.
        await order(id, skus[0]).DataAsync();
        await admin.PutAsync($"{Admin}/update-shop-group-solitaire-status/{id}", null).DataAsync();
        await ApiClient.AssertRefusedAsync(order(id, skus[0]), 400, "接龙已禁用");
        // A line naming a disabled solitaire is refused even when orderSource is 0.
        await ApiClient.AssertRefusedAsync(order(id, skus[0], 0), 400, "接龙已禁用"); // 普通订单指向接龙的行同样校验
        // Refused orders leave no rows, so exactly one order is listed.
        Assert.Equal(1, (await admin.GetAsync($"{Admin}/get-shop-group-solitaire-orders?id={id}").DataAsync()).GetProperty("totalCount").GetInt32());
    }
}
