/*
 * Checks the admin equity endpoints through create, site-filtered paging, update, read and delete.
 * It also checks that a missing required field fails with HTTP 400 and a localized message, and
 * that permission definitions come back with localized display names.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace QuaviNia.XTime.Shop.Tests;

public class EquityCardsAdminTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    private const string Api = "/api/shop/equity-cards-admin";

    [Fact]
    public async Task Equity_is_created_paged_updated_read_and_deleted()
    {
        var client = factory.CreateClient();
        await client.PostAsJsonAsync($"{Api}/create-equity", new { siteCode = "s1", name = "包邮", code = "free-shipping" }).DataAsync();
        // Creates the same name and code on a second site, so a count of one on the s1 page shows
        // that the site filter applies.
        await client.PostAsJsonAsync($"{Api}/create-equity", new { siteCode = "s2", name = "包邮", code = "free-shipping" }).DataAsync();

        // The keyword free matches the code, not the name.
        var page = await client.GetAsync($"{Api}/get-equity-page?siteCode=s1&keyword=free").DataAsync();
        Assert.Equal(1, page.GetProperty("totalCount").GetInt32());
        var id = page.GetProperty("items")[0].GetProperty("id").GetGuid();

        await client.PutAsJsonAsync($"{Api}/update-equity/{id}", new { name = "折扣", code = "discount", synopsis = "九折" }).DataAsync();
        var equity = await client.GetAsync($"{Api}/get-equity/{id}").DataAsync();
        Assert.Equal("折扣", equity.GetProperty("name").GetString());
        Assert.Equal("九折", equity.GetProperty("synopsis").GetString());

        // After deletion a read answers 404 and the site's page is empty.
        await client.DeleteAsync($"{Api}/delete-equity/{id}").DataAsync();
        var missing = await client.GetAsync($"{Api}/get-equity/{id}").BodyAsync();
        Assert.Equal(404, missing.GetProperty("code").GetInt32());
        Assert.Equal(0, (await client.GetAsync($"{Api}/get-equity-page?siteCode=s1").DataAsync()).GetProperty("totalCount").GetInt32());
    }

    [Fact]
    public async Task Create_with_an_empty_required_field_answers_400_with_its_message()
    {
        var response = await factory.CreateClient().PostAsJsonAsync($"{Api}/create-equity", new { siteCode = "s1", name = "包邮" });

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains("Code不能为空。", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Permission_definitions_are_read_with_localized_names()
    {
        var groups = await factory.CreateClient().GetFromJsonAsync<JsonElement>("/api/abp/permission-definitions");

        // Relies on the shop group being the first group returned.
        var shop = groups[0];
        Assert.Equal("商城", shop.GetProperty("displayName").GetString());
        var equityCards = shop.GetProperty("permissions").EnumerateArray().Single(p => p.GetProperty("name").GetString() == "Shop.EquityCards");
        Assert.Equal("权益卡", equityCards.GetProperty("displayName").GetString());
        // The first child permission of Shop.EquityCards carries the localized create label.
        Assert.Equal("创建", equityCards.GetProperty("children")[0].GetProperty("displayName").GetString());
    }
}
