/*
 * Integration tests for points-mall activities: admins create, page, read, update and switch them,
 * and shoppers page and read the goods of open activities. Every activity is built by `Activity`
 * on goods from `GoodsAsync`, all in channel `ch1`. The tests tell their data apart by goods and
 * activity names used as keywords. `Now` is read once, so all start and end times are relative to
 * the same moment.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace QuaviNia.XTime.Shop.Tests;

public class PointsMallTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    private const string Admin = "/api/shop/shop-points-mall-activity-admin";
    private const string Api = "/api/shop/shop-points-mall";
    /// <summary>
    /// Static, so it is set once when the class is first used and all its tests share it.
    /// </summary>
    private static readonly DateTime Now = DateTime.Now;

    // 两个规格的商品，答两个 SKU Id
    private async Task<Guid[]> GoodsAsync(HttpClient client, string name)
    {
        // Two SKUs (red 99 with 5 in stock, blue 89 with 3). The name is passed in so each test
        // can find its own goods by keyword.
        var created = await client.PostAsJsonAsync("/api/shop/shop-goods-admin/create-goods", new
        {
            siteCode = "site1", channelCode = "ch1",
            goodsBasicInfo = new { type = 1, name, price = 99, marketPrice = 129, status = 1, thumbs = new[] { "a.png" } },
            goodsSkus = new[] { new { name = "红色", price = 99, stock = 5, sort = 0 }, new { name = "蓝色", price = 89, stock = 3, sort = 1 } },
            stockAndPurchaseLimits = new { minBuy = 1, limitPurchase = new { type = 1, limitCount = 2 } }
        }).DataAsync();
        return created.GetProperty("skuInfoDtos").EnumerateArray().Select(s => s.GetProperty("skuId").GetGuid()).ToArray();
    }

    /// <summary>
    /// Each SKU is offered 10 times at a money price of 9.9, and each activity has a limit count of
    /// 1. The number of points varies per SKU.
    /// </summary>
    private static object Activity(string name, DateTime start, DateTime end, params (Guid Sku, int Points)[] skus) => new
    {
        siteCode = "site1", name, startTime = start, endTime = end, limitCount = 1,
        shopGoodSku = skus.Select(s => new { skuId = s.Sku, releaseCount = 10, points = s.Points, money = 9.9 })
    };

    /// <summary>
    /// Takes the first activity whose name matches the keyword, so keywords must be unique to the
    /// test.
    /// </summary>
    private static async Task<Guid> IdAsync(HttpClient client, string name) =>
        (await client.GetAsync($"{Admin}/get-shop-points-mall-activity-page?siteCode=site1&keyword={name}").DataAsync())
        .GetProperty("items")[0].GetProperty("id").GetGuid();

    [Fact]
    public async Task Activity_is_created_paged_read_updated_and_switched()
    {
        var client = factory.CreateClient();
        var skus = await GoodsAsync(client, "保温杯");
        await client.PostAsJsonAsync($"{Admin}/create-shop-points-mall-activity", Activity("春季兑换", Now, Now.AddDays(7), (skus[0], 100), (skus[1], 300))).DataAsync();

        var page = await client.GetAsync($"{Admin}/get-shop-points-mall-activity-page?siteCode=site1&activityType=1&keyword=春季").DataAsync();
        Assert.Equal(1, page.GetProperty("totalCount").GetInt32());
        // Two SKUs with 10 each give a total of 20 released.
        Assert.Equal(20, page.GetProperty("items")[0].GetProperty("releaseTotalCount").GetInt32());
        var id = await IdAsync(client, "春季");
        var detail = await client.GetAsync($"{Admin}/get-shop-points-mall-activity/{id}").DataAsync();
        Assert.Equal(2, detail.GetProperty("shopGoodSkuDto").GetArrayLength());
        Assert.Equal("保温杯", detail.GetProperty("shopGoodSkuDto")[0].GetProperty("goodsName").GetString());

        // The update replaces the SKU list, leaving only the blue SKU at 0 points, as the next
        // read shows.
        await client.PutAsJsonAsync($"{Admin}/update-shop-points-mall-activity/{id}", Activity("春季免费领", Now, Now.AddDays(7), (skus[1], 0))).DataAsync();
        var sku = (await client.GetAsync($"{Admin}/get-shop-points-mall-activity/{id}").DataAsync()).GetProperty("shopGoodSkuDto").EnumerateArray().Single();
        Assert.Equal(skus[1], sku.GetProperty("skuId").GetGuid());
        // Even though the keyword still matches `春季免费领`, `activityType=1` no longer finds the
        // activity once its only SKU costs 0 points.
        Assert.Equal(0, (await client.GetAsync($"{Admin}/get-shop-points-mall-activity-page?siteCode=site1&activityType=1&keyword=春季").DataAsync()).GetProperty("totalCount").GetInt32());

        // Status 0 keeps the activity in the admin page, now with status 0. After status −1 its
        // detail answers with code 404 in the body.
        await client.PutAsJsonAsync($"{Admin}/update-shop-points-mall-activity-status/{id}", new { status = 0 }).DataAsync();
        Assert.Equal(0, (await client.GetAsync($"{Admin}/get-shop-points-mall-activity-page?siteCode=site1&keyword=春季").DataAsync())
            .GetProperty("items")[0].GetProperty("status").GetInt32());
        await client.PutAsJsonAsync($"{Admin}/update-shop-points-mall-activity-status/{id}", new { status = -1 }).DataAsync();
        Assert.Equal(404, (await client.GetAsync($"{Admin}/get-shop-points-mall-activity/{id}").BodyAsync()).GetProperty("code").GetInt32());
    }

    [Fact]
    public async Task Shoppers_page_goods_of_open_activities_by_points_and_read_one()
    {
        var client = factory.CreateClient();
        var skus = await GoodsAsync(client, "积分杯");
        // Of these three activities, only the first is both within its time window and enabled
        // once `已禁用` is switched to status 0.
        await client.PostAsJsonAsync($"{Admin}/create-shop-points-mall-activity", Activity("进行中", Now.AddDays(-1), Now.AddDays(1), (skus[0], 100), (skus[1], 500))).DataAsync();
        await client.PostAsJsonAsync($"{Admin}/create-shop-points-mall-activity", Activity("已结束", Now.AddDays(-9), Now.AddDays(-1), (skus[0], 50))).DataAsync();
        await client.PostAsJsonAsync($"{Admin}/create-shop-points-mall-activity", Activity("已禁用", Now.AddDays(-1), Now.AddDays(1), (skus[0], 60))).DataAsync();
        var disabled = await IdAsync(client, "已禁用");
        await client.PutAsJsonAsync($"{Admin}/update-shop-points-mall-activity-status/{disabled}", new { status = 0 }).DataAsync();

        var all = await client.GetAsync($"{Api}/get-points-mall-goods-page?siteCode=site1&channelCode=ch1&keyword=积分杯").DataAsync();
        // The open activity's two SKUs are found; the ended and disabled activities add none.
        Assert.Equal(2, all.GetProperty("totalCount").GetInt32());
        // A points range of 200–600 leaves only the blue SKU at 500 points. The page shows its SKU
        // price of 89, not the activity price.
        var page = await client.GetAsync($"{Api}/get-points-mall-goods-page?siteCode=site1&channelCode=ch1&keyword=积分杯&startPoints=200&endPoints=600").DataAsync();
        var item = page.GetProperty("items").EnumerateArray().Single();
        Assert.Equal(89m, item.GetProperty("money").GetDecimal());
        Assert.Equal(500, item.GetProperty("points").GetInt32());

        var url = $"{Api}/get-points-mall-goods?activityId={item.GetProperty("activityId")}&activityGoodsId={item.GetProperty("activityGoodsId")}";
        var goods = await client.GetAsync(url).DataAsync();
        Assert.Equal("积分杯", goods.GetProperty("pointsMallGoods").GetProperty("name").GetString());
        Assert.Equal("蓝色", goods.GetProperty("pointsMallGoodSku").GetProperty("name").GetString());
        // Nothing has been redeemed yet, so the remaining count equals the 10 released. The
        // activity's money price of 9.9 appears in the detail.
        Assert.Equal(10, goods.GetProperty("pointsMallActivityGoods").GetProperty("remainderCount").GetInt32());
        Assert.Equal(9.9m, goods.GetProperty("pointsMallActivityGoods").GetProperty("money").GetDecimal());

        await client.PutAsJsonAsync($"{Admin}/update-shop-points-mall-activity-status/{item.GetProperty("activityId")}", new { status = 0 }).DataAsync();
        // Once the activity is disabled, the same goods link answers 404.
        Assert.Equal(404, (await client.GetAsync(url).BodyAsync()).GetProperty("code").GetInt32());
    }

    [Fact]
    public async Task Unknown_skus_missing_fields_and_unknown_activities_are_refused()
    {
        var client = factory.CreateClient();
        // An unknown SKU is refused with 400, and the check below shows no activity was saved.
        var unknownSku = await client.PostAsJsonAsync($"{Admin}/create-shop-points-mall-activity", Activity("无此规格", Now, Now.AddDays(1), (Guid.NewGuid(), 10))).BodyAsync();
        Assert.Equal(400, unknownSku.GetProperty("code").GetInt32());
        Assert.Equal("商品规格不存在", unknownSku.GetProperty("message").GetString());
        Assert.Equal(0, (await client.GetAsync($"{Admin}/get-shop-points-mall-activity-page?siteCode=site1&keyword=无此规格").DataAsync()).GetProperty("totalCount").GetInt32());

        var noName = await client.PostAsJsonAsync($"{Admin}/create-shop-points-mall-activity", new { siteCode = "site1", startTime = Now, endTime = Now });
        // A missing `name` fails validation before the usual envelope is built, so the test checks
        // the HTTP status and the raw text.
        Assert.Equal(HttpStatusCode.BadRequest, noName.StatusCode);
        Assert.Contains("Name不能为空。", await noName.Content.ReadAsStringAsync());

        // Switching the status of an unknown activity answers with code 404 in the body.
        var missing = await client.PutAsJsonAsync($"{Admin}/update-shop-points-mall-activity-status/{Guid.NewGuid()}", new { status = 1 }).BodyAsync();
        Assert.Equal(404, missing.GetProperty("code").GetInt32());
    }
}
