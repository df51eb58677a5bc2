/*
 * Exercises coupon templates on the admin API and user coupons on the shopper API. Coupon builds a
 * request with defaults under which receiving succeeds, and each test overrides a field or two.
 * CreateAsync then recovers the new id by searching for the coupon's name. SkusAsync creates one
 * goods item whose two SKUs, priced 60 and 30, feed coupon scopes and checkout thresholds. The
 * checkout test also calls the database context's use and return methods directly, and it saves
 * between steps so the HTTP endpoints see the change.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Shop.EntityFrameworkCore;

namespace QuaviNia.XTime.Shop.Tests;

public class CouponsTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    private const string Admin = "/api/shop/shop-coupons-admin";
    private const string App = "/api/shop/shop-coupons";

    /// <summary>
    /// Release opened yesterday and ends releaseEndDays from now, so a negative value gives an
    /// expired coupon. Validity is type 1 with a count of 7.
    /// </summary>
    private static object Coupon(string name, int type = 1, decimal param = 10, decimal? condition = null, int scope = 0, Guid[]? skus = null,
        int count = 10, object? limit = null, int status = 1, int releaseEndDays = 30, string site = "site1") => new
    {
        siteCode = site, name, couponsType = type, couponsParam = param, couponsCondition = condition, releaseStartTime = DateTime.Now.AddDays(-1),
        releaseEndTime = DateTime.Now.AddDays(releaseEndDays), validityType = 1, validityCount = 7, shopGoodsCouponsType = scope, releaseCount = count,
        receiveLimit = limit, couponsImage = "c.png", status, shopGoodsSkuId = skus
    };

    /// <summary>
    /// The id is recovered by searching the page for the coupon's siteCode and name and taking the
    /// first hit, so names must differ within a site.
    /// </summary>
    private static async Task<Guid> CreateAsync(HttpClient client, object coupon)
    {
        await client.PostAsJsonAsync($"{Admin}/create-shop-coupons", coupon).DataAsync();
        var json = JsonSerializer.SerializeToElement(coupon);
        return (await client.GetAsync($"{Admin}/get-shop-coupons-page?siteCode={json.GetProperty("siteCode")}&keyword={json.GetProperty("name")}").DataAsync())
            .GetProperty("items")[0].GetProperty("id").GetGuid();
    }

    /// <summary>一件商品两个 SKU：售价 60 与 30</summary>
    private static async Task<Guid[]> SkusAsync(HttpClient client) =>
        (await client.PostAsJsonAsync("/api/shop/shop-goods-admin/create-goods", new
        {
            siteCode = "site1", channelCode = "ch1", goodsInfoIntroduce = "杯",
            goodsBasicInfo = new { type = 1, name = "保温杯", price = 60, status = 1 },
            goodsSkus = new[] { new { name = "大", price = 60, stock = 5 }, new { name = "小", price = 30, stock = 5 } },
            stockAndPurchaseLimits = new { reduceStockType = 1, minBuy = 1, limitPurchase = new { type = 0 } },
            deliveryConfigs = new { deliveryTypes = new[] { 1 }, postageType = 0 }
        }).DataAsync()).GetProperty("skuInfoDtos").EnumerateArray().Select(s => s.GetProperty("skuId").GetGuid()).ToArray();

    /// <summary>
    /// Returns the whole body so callers can read both success and refusal codes.
    /// </summary>
    private static Task<JsonElement> ReceiveAsync(HttpClient client, Guid id) => client.PostAsJsonAsync($"{App}/shop-coupons-receive", new { id }).BodyAsync();

    /// <summary>
    /// Sends a GET with a JSON body, built by hand because GetAsync takes no content.
    /// </summary>
    private static async Task<JsonElement> CanUseAsync(HttpClient client, params Guid[] skuIds) =>
        await client.SendAsync(new HttpRequestMessage(HttpMethod.Get, $"{App}/get-user-can-use-shop-coupons")
        {
            Content = JsonContent.Create(new { siteCode = "site1", skuIds })
        }).DataAsync();

    private static async Task<int> MineAsync(HttpClient client, int state, string site = "site1") =>
        (await client.GetAsync($"{App}/get-user-shop-coupons?siteCode={site}&couponUseType={state}").DataAsync()).GetProperty("totalCount").GetInt32();

    [Fact]
    public async Task Coupons_are_created_paged_updated_read_switched_and_deleted()
    {
        var client = factory.CreateClient();
        var skus = await SkusAsync(client);
        // A reduction coupon with a threshold of 100, limited to the large SKU, with receive limit
        // type 1 and a count of 2.
        var id = await CreateAsync(client, Coupon("满百减十", condition: 100, scope: 1, skus: [skus[0]], limit: new { type = 1, limitCount = 2 }));
        await CreateAsync(client, Coupon("八折券", type: 2, param: 8));

        var page = await client.GetAsync($"{Admin}/get-shop-coupons-page?siteCode=site1&couponsType=1&keyword=满百").DataAsync();
        Assert.Equal(1, page.GetProperty("totalCount").GetInt32());
        // The remainder starts at the release count of 10 while none has been received.
        Assert.Equal(10, page.GetProperty("items")[0].GetProperty("remainderCount").GetInt32());

        // The update swaps in both SKUs and a release count of 5. The read-back then lists two
        // goods entries, one per SKU, both named after the shared item.
        await client.PutAsJsonAsync($"{Admin}/update-shop-coupons/{id}", Coupon("满百减二十", param: 20, condition: 100, scope: 1, skus: skus, count: 5)).DataAsync();
        await client.PutAsJsonAsync($"{Admin}/update-shop-coupons-status/{id}", new { status = 0 }).DataAsync();
        var coupon = await client.GetAsync($"{Admin}/get-shop-coupons/{id}").DataAsync();
        Assert.Equal("满百减二十", coupon.GetProperty("name").GetString());
        Assert.Equal(0, coupon.GetProperty("status").GetInt32());
        Assert.Equal(["保温杯", "保温杯"], coupon.GetProperty("shopGoodsInfo").EnumerateArray().Select(g => g.GetProperty("goodsName").GetString()));

        await client.DeleteAsync($"{Admin}/delete-shop-coupons/{id}").DataAsync();
        Assert.Equal(404, (await client.GetAsync($"{Admin}/get-shop-coupons/{id}").BodyAsync()).GetProperty("code").GetInt32());
        // A missing name fails validation with HTTP 400, and the body carries the field message.
        var refused = await client.PostAsJsonAsync($"{Admin}/create-shop-coupons", new { siteCode = "site1", couponsType = 1 });
        Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
        Assert.Contains("Name不能为空。", await refused.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Shopper_sees_the_coupons_of_a_sku_receives_one_and_lists_own_coupons_by_state()
    {
        var client = factory.SignedIn(Guid.NewGuid());
        var skus = await SkusAsync(client);
        // Both coupons are on site2: one of scope 1 listing the large SKU, and one of scope 2
        // listing the small SKU.
        var id = await CreateAsync(client, Coupon("大杯券", scope: 1, skus: [skus[0]], site: "site2"));
        await CreateAsync(client, Coupon("小杯不可用", scope: 2, skus: [skus[1]], site: "site2"));

        // The scope 2 coupon is not offered for the SKU it lists, so the small SKU gets none.
        Assert.Equal(0, (await client.GetAsync($"{App}/get-shop-coupons-by-goods-sku?siteCode=site2&skuId={skus[1]}").DataAsync()).GetArrayLength());
        Assert.Equal(200, (await ReceiveAsync(client, id)).GetProperty("code").GetInt32());
        var bySku = await client.GetAsync($"{App}/get-shop-coupons-by-goods-sku?siteCode=site2&skuId={skus[0]}").DataAsync();
        // Both coupons show for the large SKU. Sorted by name, only the received one is flagged.
        Assert.Equal([true, false], bySku.EnumerateArray().OrderBy(c => c.GetProperty("couponsName").GetString()).Select(c => c.GetProperty("isReceived").GetBoolean()));
        // Receiving one coupon drops the remainder from 10 to 9.
        Assert.Equal(9, bySku.EnumerateArray().Single(c => c.GetProperty("id").GetGuid() == id).GetProperty("remainderCount").GetInt32());

        // The user has one coupon in state 1 and none in state 2.
        Assert.Equal((1, 0), (await MineAsync(client, 1, "site2"), await MineAsync(client, 2, "site2")));
    }

    [Fact]
    public async Task Receiving_refuses_a_disabled_expired_exhausted_or_over_limit_coupon_and_a_guest()
    {
        var client = factory.SignedIn(Guid.NewGuid());
        var cases = new[]
        {
            (Coupon("停用券", status: 0), "优惠券已停用"), (Coupon("过期券", releaseEndDays: -1), "优惠券已过期"),
            (Coupon("领完券", count: 0), "优惠券已领完"), (Coupon("限领券", limit: new { type = 3, limitTime = 30 }), "已达到该优惠券的领取上限")
        };
        foreach (var (coupon, message) in cases)
        {
            var id = await CreateAsync(client, coupon);
            // The limit case receives once first, so the second receive hits the limit. Every
            // other case is refused on its first try.
            if (message.StartsWith("已达到")) await ReceiveAsync(client, id);
            var refused = await ReceiveAsync(client, id);
            Assert.Equal((400, message), (refused.GetProperty("code").GetInt32(), refused.GetProperty("message").GetString()));
        }
        // A guest gets 401 even for a random id.
        Assert.Equal(401, (await ReceiveAsync(factory.CreateClient(), Guid.NewGuid())).GetProperty("code").GetInt32());
    }

    [Fact]
    public async Task Checkout_offers_the_coupons_whose_threshold_the_skus_meet_and_a_spent_coupon_stays_used_until_returned()
    {
        var userId = Guid.NewGuid();
        var client = factory.SignedIn(userId);
        var skus = await SkusAsync(client);
        await ReceiveAsync(client, await CreateAsync(client, Coupon("满八十八折", type: 2, param: 8, condition: 80)));

        // 60 alone is under the threshold of 80, so nothing is offered. 60 + 30 = 90 meets it, and
        // the offered coupon lists both SKUs.
        Assert.Equal(0, (await CanUseAsync(client, skus[0])).GetArrayLength());
        var offered = (await CanUseAsync(client, skus))[0];
        Assert.Equal(skus, offered.GetProperty("skuIds").EnumerateArray().Select(s => s.GetGuid()));
        var userCouponId = offered.GetProperty("id").GetGuid();

        using var scope = factory.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ShopDbContext>();
        // Two lines priced 60 and 30, for a total of 90.
        List<(Guid, Guid, decimal)> lines = [(Guid.Empty, skus[0], 60), (Guid.Empty, skus[1], 30)];
        // A discount parameter of 8 on 90 leaves 72, so 18 is saved with no error. Saving makes
        // the use visible to later requests, and a second use answers 0 with the already-used
        // message.
        Assert.Equal((18m, null), await db.UseUserCouponAsync(userCouponId, userId, lines));
        await db.SaveChangesAsync();
        Assert.Equal((0m, "优惠券已使用"), await db.UseUserCouponAsync(userCouponId, userId, lines));
        Assert.Equal(0, (await CanUseAsync(client, skus)).GetArrayLength());
        Assert.Equal(1, await MineAsync(client, 2));

        // Returning the coupon and backdating its validity end moves it from used (state 2) to
        // expired (state 3).
        await db.ReturnUserCouponAsync(userCouponId);
        (await db.ShopUserCoupons.FindAsync(userCouponId))!.ValidityEndTime = DateTime.Now.AddDays(-1);
        await db.SaveChangesAsync();
        Assert.Equal((0, 1), (await MineAsync(client, 2), await MineAsync(client, 3)));
    }
}
