/*
 * Integration tests that drive the shop's marketing HTTP API end to end through a ShopHostFactory
 * host that every test in the class shares. GoodsAsync creates the goods and SKUs each test
 * prices. Item and Activity build anonymous payloads, AddAsync posts them and returns the new id,
 * and PageAsync reads the admin page. Each test works under its own site code (site-a to site-h),
 * so rows another test left in the shared host never reach its counts or single-item assertions.
 * Two tests seed group buys and distribution levels directly through ShopDbContext in a scope,
 * because they read rows the API is not used to create.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Enum;
using Volo.Abp.Identity;

namespace QuaviNia.XTime.Shop.Tests;

public class MarketingTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    /// <summary>
    /// Admin routes manage activities and configs; the public routes below are the shopper-facing
    /// reads.
    /// </summary>
    private const string Admin = "/api/shop/shop-marketing-admin";
    private const string Public = "/api/shop/shop-marketing-public";
    private const string Channel = "ch1";
    /// <summary>
    /// Values sent as the activity's type field; the order tests use the same 1 for
    /// ShopMarketingType.TimeLimit.
    /// </summary>
    private const int TimeLimit = 1, FullDiscount = 2, ExtraBuy = 4, GroupBuy = 5;

    // 一个商品，各 SKU 按给出的价格（依次排序）
    private static async Task<(Guid Goods, Guid[] Skus)> GoodsAsync(HttpClient client, string site, params decimal[] prices)
    {
        // Each SKU gets stock 10 and sort equal to its index, and the basic price is the first
        // SKU's price, so calling with no prices throws on prices[0]. Callers treat skus[i] as the
        // SKU priced prices[i].
        var created = await client.PostAsJsonAsync("/api/shop/shop-goods-admin/create-goods", new
        {
            siteCode = site, channelCode = Channel, goodsBasicInfo = new { type = 1, name = "保温杯", price = prices[0], status = 1 },
            goodsSkus = prices.Select((price, i) => new { name = $"规格{i}", price, stock = 10, sort = i })
        }).DataAsync();
        return (created.GetProperty("goodsId").GetGuid(), created.GetProperty("skuInfoDtos").EnumerateArray().Select(s => s.GetProperty("skuId").GetGuid()).ToArray());
    }

    /// <summary>
    /// goodType 2 and discountType 3 are fixed for every line; presentPrice is the activity price,
    /// and level ties a reach item to a discount level in extra-buy activities.
    /// </summary>
    private static object Item(Guid goods, Guid sku, decimal presentPrice, int level = 0) =>
        new { goodType = 2, discountType = 3, goodsId = goods, skuId = sku, presentPrice, discountLevel = level };

    /// <summary>
    /// The window is given in days from now, and the defaults of yesterday to tomorrow make the
    /// activity in progress. The "s" format writes a sortable local time without a zone. config
    /// defaults to an empty object, while reach and levels stay null unless an extra-buy test
    /// passes them.
    /// </summary>
    private static object Activity(string site, int type, object[] goods, int fromDays = -1, int toDays = 1, object? config = null,
        object[]? reach = null, object[]? levels = null, string title = "夏日特惠") => new
    {
        siteCode = site, channelCode = Channel, title, type, goodsJoinType = 1, startTime = DateTime.Now.AddDays(fromDays).ToString("s"),
        endTime = DateTime.Now.AddDays(toDays).ToString("s"), config = config ?? new { }, goodsList = goods, reachStanderGoodsList = reach, discountConfigs = levels
    };

    private static async Task<Guid> AddAsync(HttpClient client, object activity) =>
        (await client.PostAsJsonAsync($"{Admin}/add-marketing-function", activity).DataAsync()).GetProperty("id").GetGuid();

    /// <summary>
    /// With status left empty the page also lists stopped activities, which the stop check below
    /// relies on.
    /// </summary>
    private static Task<JsonElement> PageAsync(HttpClient client, string site, int type, string status = "") =>
        client.GetAsync($"{Admin}/get-marketing-page-function?siteCode={site}&channelCode={Channel}&type={type}&status={status}").DataAsync();

    [Fact]
    public async Task Activity_is_created_paged_read_updated_stopped_and_deleted()
    {
        var client = factory.CreateClient();
        var (goods, skus) = await GoodsAsync(client, "site-a", 99, 89);
        // Only skus[0] joins, at 59 against its price of 99.
        var id = await AddAsync(client, Activity("site-a", TimeLimit, [Item(goods, skus[0], 59)]));

        var page = await PageAsync(client, "site-a", TimeLimit, "1");
        Assert.Equal(1, page.GetProperty("totalCount").GetInt32());
        Assert.Equal(1, page.GetProperty("items")[0].GetProperty("status").GetInt32());
        // The detail's goods entry carries the goods name as well as the activity price.
        var entry = (await client.GetAsync($"{Admin}/get-marketing-detail-function/{id}").DataAsync()).GetProperty("goodsList")[0];
        Assert.Equal(59m, entry.GetProperty("presentPrice").GetDecimal());
        Assert.Equal("保温杯", entry.GetProperty("name").GetString());

        // The update adds a line for skus[1] and removes the old line by its entry id, which is
        // not the SKU id. Without deleteGoodsList both SKUs would remain.
        await client.PutAsJsonAsync($"{Admin}/update-marketing-function/{id}", new
        {
            title = "秋季特惠", type = TimeLimit, goodsJoinType = 1, startTime = DateTime.Now.AddDays(-1).ToString("s"), endTime = DateTime.Now.AddDays(2).ToString("s"),
            config = new { limitCount = 2 }, goodsList = new[] { Item(goods, skus[1], 49) }, deleteGoodsList = new[] { entry.GetProperty("id").GetGuid() }
        }).DataAsync();
        var detail = await client.GetAsync($"{Admin}/get-marketing-detail-function/{id}").DataAsync();
        Assert.Equal("秋季特惠", detail.GetProperty("title").GetString());
        Assert.Equal(2, detail.GetProperty("config").GetProperty("limitCount").GetInt32());
        Assert.Equal([skus[1]], detail.GetProperty("goodsList").EnumerateArray().Select(g => g.GetProperty("skuId").GetGuid()));

        // Status 0 stops the activity; the page then reports it as 3 and a filter on status 1 no
        // longer finds it. Setting status 1 restores it.
        await client.PutAsJsonAsync($"{Admin}/update-marketing-status-function/{id}", new { status = 0 }).DataAsync();
        Assert.Equal(3, (await PageAsync(client, "site-a", TimeLimit)).GetProperty("items")[0].GetProperty("status").GetInt32());
        Assert.Equal(0, (await PageAsync(client, "site-a", TimeLimit, "1")).GetProperty("totalCount").GetInt32());
        await client.PutAsJsonAsync($"{Admin}/update-marketing-status-function/{id}", new { status = 1 }).DataAsync();
        Assert.Equal(1, (await PageAsync(client, "site-a", TimeLimit, "1")).GetProperty("totalCount").GetInt32());

        // Status -1 deletes it; the detail then answers with code 404 in the body, so BodyAsync is
        // used instead of DataAsync.
        await client.PutAsJsonAsync($"{Admin}/update-marketing-status-function/{id}", new { status = -1 }).DataAsync();
        Assert.Equal(404, (await client.GetAsync($"{Admin}/get-marketing-detail-function/{id}").BodyAsync()).GetProperty("code").GetInt32());
    }

    [Fact]
    public async Task A_sku_in_an_activity_with_an_overlapping_span_is_refused_and_reported()
    {
        var client = factory.CreateClient();
        var (goods, skus) = await GoodsAsync(client, "site-b", 99, 89);
        // Covers days 0 to 2 on skus[0].
        var id = await AddAsync(client, Activity("site-b", TimeLimit, [Item(goods, skus[0], 59)], 0, 2));

        // Days 1 to 3 overlap days 0 to 2 for the same SKU, so the add is refused with 400 and the
        // message names the SKU. The type differs, so the clash is per SKU, not per activity type.
        var refused = await client.PostAsJsonAsync($"{Admin}/add-marketing-function", Activity("site-b", FullDiscount, [Item(goods, skus[0], 99)], 1, 3)).BodyAsync();
        Assert.Equal(400, refused.GetProperty("code").GetInt32());
        Assert.Contains(skus[0].ToString(), refused.GetProperty("message").GetString());
        // Days 3 to 5 start after the first activity ends at day 2, so this one is accepted.
        await AddAsync(client, Activity("site-b", FullDiscount, [Item(goods, skus[0], 99)], 3, 5));
        // An empty goodsList with no deleteGoodsList keeps the existing line, as the clash check
        // below still finds skus[0].
        await client.PutAsJsonAsync($"{Admin}/update-marketing-function/{id}", Activity("site-b", TimeLimit, [], 0, 2)).DataAsync(); // 不与自身冲突

        var start = DateTime.Now.AddDays(1).ToString("s");
        // A zero-length window at day 1 falls only inside the day 0 to 2 activity, so of the two
        // SKUs only skus[0] is reported. Each clash is a serialized tuple of goods id (item1) and
        // SKU id (item2).
        var clashes = await client.PostAsJsonAsync($"/api/shop/shop-goods-admin/check-marketing-good-sku?marketingStartTime={start}&marketingEndTime={start}", skus).BodyAsync();
        var clash = Assert.Single(clashes.EnumerateArray());
        Assert.Equal(goods, clash.GetProperty("item1").GetGuid());
        Assert.Equal(skus[0], clash.GetProperty("item2").GetGuid());
    }

    [Fact]
    public async Task Marketing_config_is_kept_once_per_type_and_paged()
    {
        var client = factory.CreateClient();
        // The same payload is posted twice; only one config per type is kept for the site and
        // channel.
        var config = new { siteCode = "site-c", channelCode = Channel, type = GroupBuy, config = new { groupNumber = 3 } };
        var id = (await client.PostAsJsonAsync($"{Admin}/add-marketing-config-function", config).DataAsync()).GetProperty("id").GetGuid();
        var refused = await client.PostAsJsonAsync($"{Admin}/add-marketing-config-function", config).BodyAsync();
        Assert.Equal("该营销类型的配置已存在", refused.GetProperty("message").GetString());

        // The update changes groupNumber from 3 to 5, and the page still holds a single config.
        await client.PutAsJsonAsync($"{Admin}/update-marketing-config-function/{id}", new { type = GroupBuy, config = new { groupNumber = 5 } }).DataAsync();
        var page = await client.GetAsync($"{Admin}/get-marketing-config-page-function?siteCode=site-c&channelCode={Channel}&type={GroupBuy}").DataAsync();
        Assert.Equal(1, page.GetProperty("totalCount").GetInt32());
        var detail = await client.GetAsync($"{Admin}/get-marketing-config-detail-function/{id}").DataAsync();
        Assert.Equal(5, detail.GetProperty("config").GetProperty("groupNumber").GetInt32());
    }

    [Fact]
    public async Task Shoppers_see_activities_in_progress_and_their_sku_prices()
    {
        var client = factory.CreateClient();
        var (goods, skus) = await GoodsAsync(client, "site-d", 99, 89, 79);
        // timeLimit and fullDiscount run from yesterday to tomorrow; later starts in two days, so
        // it has not begun.
        var timeLimit = await AddAsync(client, Activity("site-d", TimeLimit, [Item(goods, skus[0], 59)]));
        var fullDiscount = await AddAsync(client, Activity("site-d", FullDiscount, [Item(goods, skus[1], 1)], title: "满100减10"));
        var later = await AddAsync(client, Activity("site-d", TimeLimit, [Item(goods, skus[2], 39)], 2, 3, title: "下周特惠"));

        var list = await client.GetAsync($"{Public}/get-shop-marketing-list?siteCode=site-d&channelCode={Channel}").DataAsync();
        // The default list holds only activities in progress, and the expected order puts the
        // later-created fullDiscount first.
        Assert.Equal([fullDiscount, timeLimit], list.EnumerateArray().Select(m => m.GetProperty("id").GetGuid()));
        // shopMarketingStatus=0 selects activities that have not started, which here is only
        // later.
        var upcoming = await client.GetAsync($"{Public}/get-shop-marketing-list?siteCode=site-d&channelCode={Channel}&shopMarketingStatus=0").DataAsync();
        Assert.Equal(later, Assert.Single(upcoming.EnumerateArray()).GetProperty("id").GetGuid());

        // Reads the activity price of the first SKU on the public goods page.
        decimal PresentPrice(JsonElement data) => data.GetProperty("skuGoods")[0].GetProperty("marketingInfo").GetProperty("goodsList")[0].GetProperty("presentPrice").GetDecimal();
        Assert.Equal(59m, PresentPrice(await client.GetAsync($"{Public}/get-shop-marketing-goods/{timeLimit}").DataAsync()));
        Assert.Equal(89m, PresentPrice(await client.GetAsync($"{Public}/get-shop-marketing-goods/{fullDiscount}").DataAsync())); // 整单规则：单价为原价
        var notStarted = await client.GetAsync($"{Public}/get-shop-marketing-goods/{later}").BodyAsync();
        Assert.Equal("营销活动未在进行中", notStarted.GetProperty("message").GetString());

        // The admin goods list still serves a not-started activity that the public page refuses,
        // and it shows the activity price 39.
        var marketingGoods = await client.PostAsJsonAsync($"{Admin}/marketing-goods", new { siteCode = "site-d", channelCode = Channel, marketingId = later }).DataAsync();
        var sku = Assert.Single(marketingGoods.GetProperty("items").EnumerateArray());
        Assert.Equal(39m, sku.GetProperty("goodsInfo").GetProperty("presentPrice").GetDecimal());
    }

    [Fact]
    public async Task Each_sku_of_one_activity_is_priced_at_its_own_price_on_the_page_and_at_checkout()
    {
        // A signed-in client, because the order check below is made as a shopper.
        var client = factory.SignedIn(Guid.NewGuid());
        var (goods, skus) = await GoodsAsync(client, "site-h", 299, 289);
        var id = await AddAsync(client, Activity("site-h", TimeLimit, [Item(goods, skus[0], 219), Item(goods, skus[1], 229)]));
        var prices = new Dictionary<Guid, decimal> { [skus[0]] = 219, [skus[1]] = 229 };

        var page = await client.GetAsync($"{Public}/get-shop-marketing-goods/{id}").DataAsync();
        Assert.All(page.GetProperty("skuGoods").EnumerateArray(), s => Assert.Equal(prices[s.GetProperty("skuId").GetGuid()],
            s.GetProperty("marketingInfo").GetProperty("goodsList")[0].GetProperty("presentPrice").GetDecimal()));
        // The request is run in both SKU orders, so each returned line price has to follow its SKU
        // and not its position in the activity's goods list.
        foreach (var order in new[] { skus, skus.Reverse().ToArray() })
        {
            var check = await client.PostAsJsonAsync("/api/shop/shop-orders/check-shop-goods-function?orderSource=0",
                order.Select(s => new { skuId = s, skuGoodsCount = 1, marketingId = id })).DataAsync();
            Assert.Equal(order.Select(s => prices[s]), check.EnumerateArray().Select(l => l.GetProperty("price").GetDecimal()));
        }
    }

    [Fact]
    public async Task Open_group_buys_of_a_sku_are_listed_and_shown_with_members()
    {
        var client = factory.CreateClient();
        var (goods, skus) = await GoodsAsync(client, "site-e", 99);
        // groupNumber 3 members and a groupTimeLimit of 3600 seconds, one hour.
        var id = await AddAsync(client, Activity("site-e", GroupBuy, [Item(goods, skus[0], 69)], config: new { groupTimeLimit = 3600, groupNumber = 3 }));
        var users = new[] { Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid() };
        var open = Guid.NewGuid();
        var expired = Guid.NewGuid();
        using (var scope = factory.Services.CreateScope())
        {
            var db = scope.ServiceProvider.GetRequiredService<ShopDbContext>();
            db.Users.AddRange(users.Select((u, i) => new IdentityUser { Id = u, UserName = $"user{i}", Name = $"团员{i}" }));
            // Builds a group led by users[0] whose first members users join one minute apart, so
            // the member order is fixed by CreationTime.
            ShopMarketingGroupBuy Group(Guid groupId, DateTime opened, int members) => new()
            {
                Id = groupId, MarketingId = id, SkuId = skus[0], GroupUserId = users[0], CreationTime = opened,
                Members = users.Take(members).Select((u, i) => new ShopMarketingGroupBuyMember { Id = Guid.NewGuid(), UserId = u, CreationTime = opened.AddMinutes(i) }).ToList()
            };
            // Three groups: open has 2 of 3 members, the second is full with 3, and expired opened
            // two hours ago, past the one-hour limit.
            db.ShopMarketingGroupBuys.AddRange(Group(open, DateTime.Now, 2), Group(Guid.NewGuid(), DateTime.Now, 3), Group(expired, DateTime.Now.AddHours(-2), 1));
            await db.SaveChangesAsync();
        }

        var page = await client.GetAsync($"{Public}/get-shop-marketing-group-buy-page?siteCode=site-e&channelCode={Channel}&skuId={skus[0]}").DataAsync();
        // The full and expired groups are left out, so only open is listed. remainderNumber is 3 −
        // 2 = 1, and userName is the leader's Name.
        var group = Assert.Single(page.GetProperty("items").EnumerateArray());
        Assert.Equal(open, group.GetProperty("id").GetGuid());
        Assert.Equal(1, group.GetProperty("remainderNumber").GetInt32());
        Assert.Equal("团员0", group.GetProperty("userName").GetString());

        var detail = await client.GetAsync($"{Public}/get-shop-marketing-group-buy/{open}").DataAsync();
        // Status 0 for the open group, with members listed in joining order. The expired group
        // reads as status 2, and an unknown id gives 404.
        Assert.Equal(0, detail.GetProperty("status").GetInt32());
        Assert.Equal(["团员0", "团员1"], detail.GetProperty("groupBuyOrders").EnumerateArray().Select(m => m.GetProperty("userName").GetString()));
        Assert.Equal(2, (await client.GetAsync($"{Public}/get-shop-marketing-group-buy/{expired}").DataAsync()).GetProperty("status").GetInt32());
        Assert.Equal(404, (await client.GetAsync($"{Public}/get-shop-marketing-group-buy/{Guid.NewGuid()}").BodyAsync()).GetProperty("code").GetInt32());
    }

    [Fact]
    public async Task Extra_buy_offers_the_items_of_the_levels_an_order_reaches()
    {
        var client = factory.CreateClient();
        var (goods, skus) = await GoodsAsync(client, "site-f", 99, 20, 30);
        // The main item skus[0] costs 99. The reach items are skus[1] at 10 for level 1 (orders of
        // 100 and over) and skus[2] at 5 for level 2 (300 and over).
        await AddAsync(client, Activity("site-f", ExtraBuy, [Item(goods, skus[0], 99)], reach: [Item(goods, skus[1], 10, 1), Item(goods, skus[2], 5, 2)],
            levels: [new { reachedDiscountOrderAmount = 100, configType = 1, discountLevel = 1 }, new { reachedDiscountOrderAmount = 300, configType = 1, discountLevel = 2 }]));

        Task<JsonElement> Offers(int count) => client.PostAsJsonAsync("/api/shop/shop-marketing/obtain-shop-marketing-extra-buy-page-function",
            new { shopOrderGoodsSkuDto = new[] { new { skuId = skus[0], skuGoodsCount = count } } }).DataAsync();
        // One unit is 99, below 100, so nothing is offered. Two units make 198 and reach level 1
        // only, giving skus[1] at 10. Four units make 396 and reach both levels, giving 2 offers.
        Assert.Equal(0, (await Offers(1)).GetProperty("totalCount").GetInt32());
        var offer = Assert.Single((await Offers(2)).GetProperty("items").EnumerateArray());
        Assert.Equal(skus[1], offer.GetProperty("skuId").GetGuid());
        Assert.Equal(10m, offer.GetProperty("presentPrice").GetDecimal());
        Assert.Equal(2, (await Offers(4)).GetProperty("totalCount").GetInt32());
    }

    [Fact]
    public async Task Enabled_distribution_levels_of_the_site_are_offered_as_goods_gifts()
    {
        using (var scope = factory.Services.CreateScope())
        {
            var db = scope.ServiceProvider.GetRequiredService<ShopDbContext>();
            // One enabled and one disabled level for the same site; only the enabled one is
            // expected as a gift.
            db.DistributionLevels.AddRange(
                new DistributionLevel { Id = Guid.NewGuid(), SiteCode = "site-g", Name = "金牌分销", Synopsis = "返佣10%", Status = Status.Enable, Config = "{}" },
                new DistributionLevel { Id = Guid.NewGuid(), SiteCode = "site-g", Name = "停用等级", Status = Status.Disable, Config = "{}" });
            await db.SaveChangesAsync();
        }

        var page = await factory.CreateClient().GetAsync($"/api/shop/shop-goods-admin/get-goods-gift-page?siteCode=site-g&channelCode={Channel}").DataAsync();
        var gift = Assert.Single(page.GetProperty("items").EnumerateArray());
        // The gift has type 1, and its introduction is taken from the level's Synopsis.
        Assert.Equal(1, gift.GetProperty("type").GetInt32());
        Assert.Equal("返佣10%", gift.GetProperty("introduction").GetString());
    }
}
