/*
 * Tests the goods catalogue over HTTP. Admins create goods with SKUs, limits, delivery and gifts,
 * then page, update, switch them and adjust stock. Public and app routes read goods by Id, SKU and
 * SKU code and page them for shoppers, including coupon and marketing filters. CreateAsync posts
 * one full goods payload, and its defaults (price 99, stock 10, limit count 2, fixed postage 8,
 * one gift) are what the read tests assert. Sku picks a SKU Id from the create response by
 * position. Favourites belong to the signed-in user.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace QuaviNia.XTime.Shop.Tests;

public class GoodsTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    private const string Admin = "/api/shop/shop-goods-admin";
    private const string Public = "/api/shop/shop-goods-public";
    /// <summary>
    /// Static, so every goods created in this class shares one category Id, which the category
    /// filter uses.
    /// </summary>
    private static readonly Guid Category = Guid.NewGuid();

    /// <summary>
    /// Passing null skus creates a single-SKU goods that takes its price and stock from
    /// goodsBasicInfo, as the read test shows.
    /// </summary>
    private static async Task<JsonElement> CreateAsync(HttpClient client, string name, object[]? skus = null, int status = 1, string site = "site1") =>
        await client.PostAsJsonAsync($"{Admin}/create-goods", new
        {
            siteCode = site, channelCode = "ch1", goodsInfoIntroduce = $"<p>{name}</p>",
            goodsBasicInfo = new { type = 1, name, price = 99, marketPrice = 129, status, stock = 10, thumbs = new[] { "a.png" }, categoryIds = new[] { Category } },
            goodsSkus = skus,
            stockAndPurchaseLimits = new { reduceStockType = 1, minBuy = 1, limitPurchase = new { type = 1, limitCount = 2 } },
            deliveryConfigs = new { deliveryTypes = new[] { 1 }, postageType = 1, fixedPostage = 8 },
            gifts = new[] { new { id = Guid.NewGuid(), type = 1, name = "杯套", introduction = "送杯套", count = 1 } }
        }).DataAsync();

    /// <summary>
    /// The tests treat index 0 as the first SKU sent and index 1 as the second.
    /// </summary>
    private static Guid Sku(JsonElement created, int index) => created.GetProperty("skuInfoDtos")[index].GetProperty("skuId").GetGuid();

    [Fact]
    public async Task Goods_are_created_read_paged_updated_and_deleted()
    {
        var client = factory.CreateClient();
        // Two SKUs with stocks 5 and 3.
        var created = await CreateAsync(client, "保温杯", [new { name = "红色", price = 99, stock = 5 }, new { name = "蓝色", price = 89, stock = 3, sort = 1 }]);
        var id = created.GetProperty("goodsId").GetGuid();
        // A same-named goods on site2, which the site filter must leave out.
        await CreateAsync(client, "保温杯", site: "site2");

        var page = await client.GetAsync($"{Admin}/get-goods-page?siteCode=site1&channelCode=ch1&keyword=保温&categoryId={Category}").DataAsync();
        Assert.Equal(1, page.GetProperty("totalCount").GetInt32());
        // In the page, the goods' stock is the sum of its SKU stocks, 5 + 3 = 8, not the 10 in
        // goodsBasicInfo.
        Assert.Equal(8, page.GetProperty("items")[0].GetProperty("stock").GetInt32());
        var detail = await client.GetAsync($"{Admin}/get-goods/{id}").DataAsync();
        Assert.Equal("送杯套", detail.GetProperty("gifts")[0].GetProperty("introduction").GetString());
        Assert.Equal(2, detail.GetProperty("stockAndPurchaseLimits").GetProperty("limitPurchase").GetProperty("limitCount").GetInt32());
        Assert.Equal(8m, detail.GetProperty("deliveryConfigs").GetProperty("fixedPostage").GetDecimal());

        // The update keeps SKU 0 by its Id with new values, adds a SKU without an Id, and deletes
        // SKU 1 through deleteSkuId.
        await client.PutAsJsonAsync($"{Admin}/update-goods/{id}", new
        {
            goodsBasicInfo = new { type = 1, name = "焖烧杯", price = 79, status = 1 }, goodsInfoIntroduce = "新介绍",
            goodsSkus = new object[] { new { skuId = Sku(created, 0), name = "红色", price = 79, stock = 4, code = "RED-1" }, new { name = "白色", price = 69, stock = 2, sort = 2 } },
            deleteSkuId = new[] { Sku(created, 1) }
        }).DataAsync();
        var skus = (await client.GetAsync($"{Admin}/get-goods/{id}").DataAsync()).GetProperty("goodsSkus");
        // The resulting SKUs are the kept red one followed by the new white one.
        Assert.Equal(["红色", "白色"], skus.EnumerateArray().Select(s => s.GetProperty("name").GetString()));
        Assert.Equal("RED-1", skus[0].GetProperty("code").GetString());
        Assert.Equal("新介绍", (await client.GetAsync($"{Admin}/get-goods-introduce/{id}").DataAsync()).GetString());
        // The SKU page lists one item per SKU, so the renamed goods counts two.
        var skuPage = await client.PostAsJsonAsync($"{Admin}/goods-sku-page", new { siteCode = "site1", channelCode = "ch1", keyword = "焖烧" }).DataAsync();
        Assert.Equal(2, skuPage.GetProperty("totalCount").GetInt32());

        await client.DeleteAsync($"{Admin}/delete-goods/{id}").DataAsync();
        Assert.Equal(404, (await client.GetAsync($"{Admin}/get-goods/{id}").BodyAsync()).GetProperty("code").GetInt32());
        // A body without siteCode fails validation with HTTP 400 and a message naming SiteCode.
        var refused = await client.PostAsJsonAsync($"{Admin}/create-goods", new { channelCode = "ch1" });
        Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
        Assert.Contains("SiteCode不能为空。", await refused.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Nested_and_list_item_fields_are_validated_and_nothing_is_stored()
    {
        var client = factory.CreateClient();
        // One payload with three faults: the basic info has no name, the SKU price is negative,
        // and the purchase limit has type 0.
        var response = await client.PostAsJsonAsync($"{Admin}/create-goods", new
        {
            siteCode = "site9", channelCode = "ch1", goodsBasicInfo = new { type = 1, price = 99, status = 1 },
            goodsSkus = new[] { new { name = "红色", price = -5, stock = 5 } },
            stockAndPurchaseLimits = new { reduceStockType = 1, minBuy = 1, limitPurchase = new { type = 0 } },
            deliveryConfigs = new { deliveryTypes = new[] { 1 }, postageType = 1, fixedPostage = 8 }
        });
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        var message = await response.Content.ReadAsStringAsync();
        // The nested messages and the list-item messages arrive in the same response.
        Assert.Contains("Name不能为空。", message);
        Assert.Contains("Price范围需要在", message);
        // The rejected goods was not stored, so site9 pages to zero.
        Assert.Equal(0, (await client.GetAsync($"{Admin}/get-goods-page?siteCode=site9&channelCode=ch1").DataAsync()).GetProperty("totalCount").GetInt32());
    }

    [Fact]
    public async Task Shoppers_and_the_workbench_read_goods_by_id_sku_and_sku_code()
    {
        var client = factory.CreateClient();
        var created = await CreateAsync(client, "单规格杯");
        var id = created.GetProperty("goodsId").GetGuid();
        var sku = created.GetProperty("skuInfoDtos").EnumerateArray().Single();
        // The single SKU takes the goods stock of 10.
        Assert.Equal(10, sku.GetProperty("skuStock").GetInt32());

        var detail = await client.GetAsync($"{Public}/get/{id}").DataAsync();
        // maxBuy comes from the purchase limit count of 2.
        Assert.Equal(2, detail.GetProperty("maxBuy").GetInt32());
        Assert.Equal("杯套", detail.GetProperty("info").GetProperty("config").GetProperty("gifts")[0].GetProperty("name").GetString());
        var byCode = await client.GetAsync($"{Public}/get-goods-info-by-sku-code?code={sku.GetProperty("skuCode").GetString()}").DataAsync();
        Assert.Equal(id, byCode.GetProperty("id").GetGuid());
        // This route is a GET that reads its SKU Ids from a JSON body, so the request is built by
        // hand.
        var bySku = await client.SendAsync(new HttpRequestMessage(HttpMethod.Get, $"{Public}/get-shop-goods-by-sku")
        {
            Content = JsonContent.Create(new { skuIds = new[] { Sku(created, 0) } })
        }).DataAsync();
        Assert.Equal("单规格杯", bySku.GetProperty("skuGoods")[0].GetProperty("goodsInfo").GetProperty("name").GetString());
        // The SKU price is the goods' 99.
        Assert.Equal(99m, bySku.GetProperty("skuGoods")[0].GetProperty("goodsSKUInfo").GetProperty("price").GetDecimal());

        var app = await client.GetAsync($"/api/shop/shop-goods/get-app-goods-function?goodsId={id}").DataAsync();
        Assert.Equal("单规格杯", app.GetProperty("goodsBasicInfo").GetProperty("name").GetString());
        Assert.Equal("<p>单规格杯</p>", (await client.GetAsync($"/api/shop/shop-goods/get-app-goods-introduce-function?goodsId={id}").DataAsync()).GetString());
        // An unknown SKU code answers 404.
        Assert.Equal(404, (await client.GetAsync($"{Public}/get-goods-info-by-sku-code?code=NONE").BodyAsync()).GetProperty("code").GetInt32());
    }

    [Fact]
    public async Task Shoppers_page_shows_goods_on_sale_sorted_and_switches_change_it()
    {
        var client = factory.CreateClient();
        // Two on-sale goods on site3 priced 10 and 50, plus one off-sale goods that must not
        // appear in any listing below.
        var cheap = (await CreateAsync(client, "便宜杯", [new { name = "小", price = 10, stock = 1 }], site: "site3")).GetProperty("goodsId").GetGuid();
        var dear = (await CreateAsync(client, "贵杯", [new { name = "大", price = 50, stock = 1 }], site: "site3")).GetProperty("goodsId").GetGuid();
        await CreateAsync(client, "下架杯", status: 0, site: "site3");
        async Task<string[]> Names(string query) =>
            (await client.GetAsync($"{Public}/get-good-sku-page?siteCode=site3&channelCode=ch1&{query}").DataAsync())
            .GetProperty("items").EnumerateArray().Select(i => i.GetProperty("name").GetString()!).ToArray();

        // sortType 2 orders by price ascending, 10 before 50; sortType 3 orders descending.
        Assert.Equal(new[] { "便宜杯", "贵杯" }, await Names("sortType=2"));
        Assert.Equal(new[] { "贵杯", "便宜杯" }, await Names("sortType=3"));

        // Once the cheap goods is off sale and the dear one is recommended, the default listing
        // holds only the dear goods. isRecommend=true matches it, and isRecommend=false matches
        // nothing.
        await client.PutAsJsonAsync($"{Admin}/update-goods-status/{cheap}", new { status = 0 }).DataAsync();
        await client.PutAsJsonAsync($"{Admin}/update-is-recommend-goods/{dear}", new { isRecommend = true }).DataAsync();
        Assert.Equal(new[] { "贵杯" }, await Names("sortType=0"));
        Assert.Equal(new[] { "贵杯" }, await Names("isRecommend=true"));
        Assert.Empty(await Names("isRecommend=false"));
        // Switching the status of an unknown goods answers 404.
        var status = await client.PutAsJsonAsync($"{Admin}/update-goods-status/{Guid.NewGuid()}", new { status = 1 }).BodyAsync();
        Assert.Equal(404, status.GetProperty("code").GetInt32());
    }

    [Fact]
    public async Task Shoppers_page_lists_the_skus_a_coupon_applies_to_or_an_activity_holds()
    {
        var client = factory.CreateClient();
        // Two SKUs on site4, priced 99 and 59.
        var skus = await CreateAsync(client, "茶壶", [new { name = "大", price = 99, stock = 5 }, new { name = "小", price = 59, stock = 5, sort = 1 }], site: "site4");
        var (big, small) = (Sku(skus, 0), Sku(skus, 1));
        // A coupon limited to the small SKU, released from yesterday to tomorrow so it is current
        // when the page is read.
        await client.PostAsJsonAsync("/api/shop/shop-coupons-admin/create-shop-coupons", new
        {
            siteCode = "site4", name = "小壶券", couponsType = 1, couponsParam = 5, releaseStartTime = DateTime.Now.AddDays(-1), releaseEndTime = DateTime.Now.AddDays(1),
            validityType = 1, validityCount = 7, shopGoodsCouponsType = 1, shopGoodsSkuId = new[] { small }, releaseCount = 10, status = 1
        }).DataAsync();
        var coupon = (await client.GetAsync("/api/shop/shop-coupons-admin/get-shop-coupons-page?siteCode=site4").DataAsync()).GetProperty("items")[0].GetProperty("id");
        // A current marketing activity that holds the big SKU at a present price of 79.
        var marketing = (await client.PostAsJsonAsync("/api/shop/shop-marketing-admin/add-marketing-function", new
        {
            siteCode = "site4", channelCode = "ch1", title = "大壶特惠", type = 1, goodsJoinType = 1, startTime = DateTime.Now.AddDays(-1).ToString("s"),
            endTime = DateTime.Now.AddDays(1).ToString("s"), config = new { }, goodsList = new[] { new { goodType = 2, discountType = 3, goodsId = skus.GetProperty("goodsId"), skuId = big, presentPrice = 79 } }
        }).DataAsync()).GetProperty("id").GetGuid();
        async Task<JsonElement[]> Items(string query) => (await client.GetAsync($"{Public}/get-good-sku-page?siteCode=site4&channelCode=ch1&{query}").DataAsync())
            .GetProperty("items").EnumerateArray().ToArray();
        // Asserts that exactly one item carries the given SKU, and returns it.
        JsonElement Single(JsonElement[] items, Guid sku) => Assert.Single(items, i => i.GetProperty("shopGoodsSkuInfo").GetProperty("skuId").GetGuid() == sku);

        // Without a filter, each SKU is its own item.
        Assert.Equal(2, (await Items("")).Length);
        Single(await Items($"couponsId={coupon}"), small);
        var info = Single(await Items($"marketingId={marketing}"), big).GetProperty("marketingInfo");
        Assert.Equal(("大壶特惠", 79m), (info.GetProperty("title").GetString(), info.GetProperty("presentPrice").GetDecimal()));
        Assert.Equal(JsonValueKind.Null, Single(await Items("marketingType=1"), big).GetProperty("marketingInfo").ValueKind); // 营销信息须传入营销Id
        // A marketing type with no activity on the site gives no items.
        Assert.Empty(await Items("marketingType=5"));
    }

    [Fact]
    public async Task Stock_adjustment_changes_each_sku_and_refuses_to_go_below_zero()
    {
        var client = factory.CreateClient();
        // Red starts at 5 and blue at 3.
        var created = await CreateAsync(client, "库存杯", [new { name = "红", stock = 5 }, new { name = "蓝", stock = 3, sort = 1 }]);
        var id = created.GetProperty("goodsId").GetGuid();
        async Task<int[]> Stocks() => (await client.GetAsync($"{Admin}/get-goods/{id}").DataAsync()).GetProperty("goodsSkus")
            .EnumerateArray().Select(s => s.GetProperty("stock").GetInt32()).ToArray();
        // Builds an adjustment whose total is the sum of both counts. As the stocks below show,
        // type 1 adds and type 2 subtracts.
        object Adjust(int type, int red, int blue) => new
        {
            type, adjustmentTotalCount = red + blue,
            skuStockAdjustments = new[] { new { skuId = Sku(created, 0), adjustmentCount = red }, new { skuId = Sku(created, 1), adjustmentCount = blue } }
        };

        await client.PostAsJsonAsync($"{Admin}/stock-adjustment/{id}", Adjust(1, 2, 1)).DataAsync();
        await client.PostAsJsonAsync($"{Admin}/stock-adjustment/{id}", Adjust(2, 1, 0)).DataAsync();
        // 5 + 2 - 1 = 6 and 3 + 1 - 0 = 4.
        Assert.Equal(new[] { 6, 4 }, await Stocks());
        // Taking 5 from blue's 4 would go below zero, so the whole request is refused. Red is not
        // reduced either: it keeps its 6, as the later -6 bringing it to exactly 0 shows.
        var below = await client.PostAsJsonAsync($"{Admin}/stock-adjustment/{id}", Adjust(2, 1, 5)).BodyAsync();
        Assert.Equal(400, below.GetProperty("code").GetInt32());
        // An unknown goods Id answers 404.
        Assert.Equal(404, (await client.PostAsJsonAsync($"{Admin}/stock-adjustment/{Guid.NewGuid()}", Adjust(1, 1, 1)).BodyAsync()).GetProperty("code").GetInt32());

        // The workbench route takes a signed count per SKU instead of a type.
        const string workbench = "/api/shop/shop-goods/stock-adjustment";
        // -6 empties red exactly; -5 on blue's 4 is then refused, leaving stocks of 0 and 4.
        await client.PostAsJsonAsync(workbench, new { skuStockAdjustments = new[] { new { skuId = Sku(created, 0), adjustmentCount = -6 } } }).DataAsync();
        var refused = await client.PostAsJsonAsync(workbench, new { skuStockAdjustments = new[] { new { skuId = Sku(created, 1), adjustmentCount = -5 } } }).BodyAsync();
        Assert.Equal(400, refused.GetProperty("code").GetInt32());
        Assert.Equal(new[] { 0, 4 }, await Stocks());
    }

    [Fact]
    public async Task Favourites_belong_to_the_signed_in_user()
    {
        var created = await CreateAsync(factory.CreateClient(), "收藏杯");
        var sku = Sku(created, 0);
        var user = factory.SignedIn(Guid.NewGuid());
        const string api = "/api/shop/shop-goods-collect";

        await user.PostAsync($"{api}/shop-goods-collect?skuId={sku}", null).DataAsync();
        // Collecting the same SKU twice answers 400.
        Assert.Equal(400, (await user.PostAsync($"{api}/shop-goods-collect?skuId={sku}", null).BodyAsync()).GetProperty("code").GetInt32());
        // The check returns the favourite's Id for the signed-in user.
        var id = (await user.PostAsync($"{api}/check-shop-goods-collect?skuId={sku}", null).DataAsync()).GetProperty("id").GetGuid();
        var page = await user.PostAsJsonAsync($"{api}/shop-goods-collect-page", new { siteCode = "site1", channelCode = "ch1" }).DataAsync();
        Assert.Equal("收藏杯", page.GetProperty("items")[0].GetProperty("goodsName").GetString());

        var other = factory.SignedIn(Guid.NewGuid());
        // Another user's delete answers 404, as if the favourite did not exist, and an anonymous
        // check answers 401.
        Assert.Equal(404, (await other.DeleteAsync($"{api}/delete-shop-goods-collect/{id}").BodyAsync()).GetProperty("code").GetInt32());
        Assert.Equal(401, (await factory.CreateClient().PostAsync($"{api}/check-shop-goods-collect?skuId={sku}", null).BodyAsync()).GetProperty("code").GetInt32());
        await user.DeleteAsync($"{api}/delete-shop-goods-collect/{id}").DataAsync();
        var check = await user.PostAsync($"{api}/check-shop-goods-collect?skuId={sku}", null).DataAsync();
        // Once the favourite is deleted, the check returns a null id.
        Assert.Equal(JsonValueKind.Null, check.GetProperty("id").ValueKind);
    }
}
