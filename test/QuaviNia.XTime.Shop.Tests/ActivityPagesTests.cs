/*
 * Drives the activity-page admin and public endpoints through the shared test host, checking
 * paging filters, update, copy, status toggling, deletion and error answers. Pages are made by
 * CreateAsync, which posts a page and then finds its id by listing with the name as keyword, so
 * later calls can address that id. Each test works in its own channel code, and every listing
 * filters by channel, so the totals asserted count only that test's pages even though the class
 * shares one host.
 */
using System.Net;
using System.Net.Http.Json;

namespace QuaviNia.XTime.Shop.Tests;

public class ActivityPagesTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    private const string Admin = "/api/shop/shop-activity-page-admin";
    private const string Public = "/api/shop/shop-activity-page-public";

    /// <summary>
    /// Builds the create body: the code is "p-" plus the name, so name 618 gives p-618, and config
    /// is a JSON string with an empty items array.
    /// </summary>
    private static object Page(string channel, string name, int status, int type) =>
        new { siteCode = "site1", channelCode = channel, name, code = "p-" + name, config = "{\"items\":[]}", status, type };

    /// <summary>
    /// The create answer is not read for an id; the lookup takes the first item of the keyword
    /// listing in that channel, so it relies on the new page being listed first there.
    /// </summary>
    private async Task<Guid> CreateAsync(HttpClient client, string channel, string name, int status = 1, int type = 0)
    {
        await client.PostAsJsonAsync($"{Admin}/create-shop-activity-page", Page(channel, name, status, type)).DataAsync();
        var page = await client.GetAsync($"{Admin}/get-shop-activity-page?siteCode=site1&channelCode={channel}&keyword={name}").DataAsync();
        return page.GetProperty("items")[0].GetProperty("id").GetGuid();
    }

    [Fact]
    public async Task Page_is_created_paged_with_filters_updated_read_and_deleted()
    {
        var client = factory.CreateClient();
        var id = await CreateAsync(client, "wx1", "618");
        await CreateAsync(client, "wx1", "双11", status: 0, type: 1);
        await CreateAsync(client, "app", "618");

        // Of the two wx1 pages only 双11 has status 0 and type 1, so the combined filter yields
        // one; without filters wx1 yields two, and the app page is left out by channel.
        var byStatusAndType = await client.GetAsync($"{Admin}/get-shop-activity-page?siteCode=site1&channelCode=wx1&status=0&type=1").DataAsync();
        Assert.Equal(1, byStatusAndType.GetProperty("totalCount").GetInt32());
        Assert.Equal("双11", byStatusAndType.GetProperty("items")[0].GetProperty("name").GetString());
        Assert.Equal(2, (await client.GetAsync($"{Admin}/get-shop-activity-page?siteCode=site1&channelCode=wx1").DataAsync()).GetProperty("totalCount").GetInt32());

        // The update body carries no site or channel; the info read back must show the new name,
        // config and type.
        await client.PutAsJsonAsync($"{Admin}/update-shop-activity-page/{id}",
            new { name = "618大促", code = "p-618", config = "{\"items\":[1]}", sort = 5, status = 1, type = 1 }).DataAsync();
        var info = await client.GetAsync($"{Admin}/get-shop-activity-page-info/{id}").DataAsync();
        Assert.Equal("618大促", info.GetProperty("name").GetString());
        Assert.Equal("{\"items\":[1]}", info.GetProperty("config").GetString());
        Assert.Equal(1, info.GetProperty("type").GetInt32());

        await client.DeleteAsync($"{Admin}/delete-shop-activity-page/{id}").DataAsync();
        // BodyAsync is used here because DataAsync would fail the test on a non-200 code; only the
        // code inside the body is checked.
        Assert.Equal(404, (await client.GetAsync($"{Admin}/get-shop-activity-page-info/{id}").BodyAsync()).GetProperty("code").GetInt32());
    }

    [Fact]
    public async Task Copy_adds_a_page_with_the_same_content()
    {
        var client = factory.CreateClient();
        var id = await CreateAsync(client, "copy", "春节");

        await client.PostAsync($"{Admin}/copy-shop-activity-page/{id}", null).DataAsync();

        var page = await client.GetAsync($"{Admin}/get-shop-activity-page?siteCode=site1&channelCode=copy").DataAsync();
        Assert.Equal(2, page.GetProperty("totalCount").GetInt32());
        // Single fails unless exactly one listed id differs from the original, so this also proves
        // the copy got a new id.
        var copyId = page.GetProperty("items").EnumerateArray().Select(p => p.GetProperty("id").GetGuid()).Single(i => i != id);
        var copy = await client.GetAsync($"{Admin}/get-shop-activity-page-info/{copyId}").DataAsync();
        Assert.Equal(("春节", "p-春节", "{\"items\":[]}"), (copy.GetProperty("name").GetString(), copy.GetProperty("code").GetString(), copy.GetProperty("config").GetString()));
    }

    [Fact]
    public async Task Public_detail_shows_a_page_only_while_it_is_on()
    {
        var client = factory.CreateClient();
        // Created with the default status 1, so the public detail shows it.
        var id = await CreateAsync(client, "pub", "元旦");
        Assert.Equal("元旦", (await client.GetAsync($"{Public}/get-shop-activity-page-info/{id}").DataAsync()).GetProperty("name").GetString());

        await client.PutAsJsonAsync($"{Admin}/update-shop-activity-page-status/{id}", new { status = 0 }).DataAsync();
        Assert.Equal(0, (await client.GetAsync($"{Admin}/get-shop-activity-page-info/{id}").DataAsync()).GetProperty("status").GetInt32());
        // After status 0 the admin detail still answers, while the public one answers code 404
        // with a not-found message.
        var hidden = await client.GetAsync($"{Public}/get-shop-activity-page-info/{id}").BodyAsync();
        Assert.Equal((404, "活动页不存在"), (hidden.GetProperty("code").GetInt32(), hidden.GetProperty("message").GetString()));
    }

    [Fact]
    public async Task Create_without_config_answers_400_and_unknown_ids_404()
    {
        var client = factory.CreateClient();
        // This body omits config; unlike the 404 cases, the HTTP status itself is checked here,
        // together with the validation text.
        var response = await client.PostAsJsonAsync($"{Admin}/create-shop-activity-page", new { siteCode = "site1", channelCode = "wx1", name = "x", code = "x", status = 1, type = 0 });
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains("Config不能为空。", await response.Content.ReadAsStringAsync());

        var missing = Guid.NewGuid();
        Assert.Equal(404, (await client.PostAsync($"{Admin}/copy-shop-activity-page/{missing}", null).BodyAsync()).GetProperty("code").GetInt32());
        Assert.Equal(404, (await client.PutAsJsonAsync($"{Admin}/update-shop-activity-page-status/{missing}", new { status = 1 }).BodyAsync()).GetProperty("code").GetInt32());
    }
}
