/*
 * Drives the promoter administration API: distribution groups, promoters added by mobile number,
 * moving promoters between groups, and the statistics page and Excel export for cards sold through
 * a promoter's invitation. GroupAsync and PromoterAsync build the setup, and each test makes a new
 * site Guid so its groups and promoters do not mix with other tests on the shared host. A promoter
 * must first exist as a stored signed-in user, because adding one looks the user up by phone and
 * an unknown phone is refused with 404.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using MiniExcelLibs;

namespace QuaviNia.XTime.Shop.Tests;

public class EquityCardPromotersTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    /// <summary>
    /// Admin is the combined admin surface that takes siteId. Groups is the groups resource, used
    /// here for reads by id, member counts and membership lookups.
    /// </summary>
    private const string Admin = "/api/shop/equity-card-distribution-admin";
    private const string Groups = "/api/shop/equity-card-distribution-groups-admin";

    /// <summary>
    /// Reads the code field from a response envelope, for refusals returned by BodyAsync.
    /// </summary>
    private static int Code(JsonElement body) => body.GetProperty("code").GetInt32();

    /// <summary>
    /// The create call's result is not used. The id is found by paging with the name as keyword and
    /// taking the first item, which needs names within a site not to overlap as substrings. Code is
    /// set to the name because creating a group without a code is refused.
    /// </summary>
    private async Task<Guid> GroupAsync(HttpClient client, Guid site, string name)
    {
        await client.PostAsJsonAsync($"{Admin}/create-equity-card-distribution-groups", new { siteId = site, siteCode = "ecp", name, code = name }).DataAsync();
        return (await client.GetAsync($"{Admin}/get-equity-card-distribution-groups-page?siteId={site}&keyword={name}").DataAsync())
            .GetProperty("items")[0].GetProperty("id").GetGuid();
    }

    // 签入一次，存下 IdentityUser，再按手机号加为推广员
    private async Task<Guid> PromoterAsync(HttpClient admin, Guid site, Guid group, string name, string phone)
    {
        var userId = Guid.NewGuid();
        // The response is ignored; only the sign-in with this name and phone matters, since
        // add-promoter finds the user by mobile.
        await factory.SignedIn(userId, name, phone).GetAsync("/api/abp/permission-definitions");
        await admin.PostAsJsonAsync($"{Admin}/add-equity-card-distribution-promoter", new { siteId = site, mobile = phone, groupId = group }).DataAsync();
        return userId;
    }

    [Fact]
    public async Task Groups_are_created_paged_listed_read_renamed_and_deleted_with_their_users()
    {
        var client = factory.CreateClient();
        var site = Guid.NewGuid();
        var east = await GroupAsync(client, site, "east");
        await GroupAsync(client, site, "west");
        Assert.Equal(2, (await client.GetAsync($"{Admin}/get-equity-card-distribution-groups-list?siteId={site}").DataAsync()).GetArrayLength());
        // Keyword ea matches east but not west, so the page total is 1.
        Assert.Equal(1, (await client.GetAsync($"{Admin}/get-equity-card-distribution-groups-page?siteId={site}&keyword=ea").DataAsync()).GetProperty("totalCount").GetInt32());

        await client.PutAsJsonAsync($"{Admin}/update-equity-card-distribution-groups?groupId={east}", new { name = "华东" }).DataAsync();
        Assert.Equal("华东", (await client.GetAsync($"{Admin}/get-equity-card-distribution-groups?groupId={east}").DataAsync()).GetProperty("name").GetString());
        // The rename changed only the name; the code set at creation stays east.
        Assert.Equal("east", (await client.GetAsync($"{Groups}/get/{east}").DataAsync()).GetProperty("code").GetString());

        await PromoterAsync(client, site, east, "lisi", "13700000001");
        // The group is deleted while it still has a promoter. Afterwards the group reads as 404
        // and its user count is 0.
        await client.DeleteAsync($"{Admin}/delete-equity-card-distribution-groups?groupId={east}").DataAsync();
        Assert.Equal(404, Code(await client.GetAsync($"{Groups}/get/{east}").BodyAsync()));
        Assert.Equal(0, (await client.GetAsync($"{Groups}/get-user-count?groupId={east}").DataAsync()).GetProperty("totalCount").GetInt32());

        // The missing code fails validation before any envelope is produced, so the raw HTTP
        // status and text are checked instead of DataAsync.
        var refused = await client.PostAsJsonAsync($"{Admin}/create-equity-card-distribution-groups", new { siteId = site, siteCode = "ecp", name = "无编码" });
        Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
        Assert.Contains("Code不能为空。", await refused.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Stored_user_is_added_as_promoter_once_switched_and_paged_with_name_phone_and_group()
    {
        var admin = factory.CreateClient();
        var site = Guid.NewGuid();
        var group = await GroupAsync(admin, site, "north");
        var userId = await PromoterAsync(admin, site, group, "wangwu", "13700000002");

        var again = new { siteId = site, mobile = "13700000002", groupId = group };
        // Adding the same phone again is refused with 400. A phone with no stored user is refused
        // with 404.
        Assert.Equal(400, Code(await admin.PostAsJsonAsync($"{Admin}/add-equity-card-distribution-promoter", again).BodyAsync()));
        Assert.Equal(404, Code(await admin.PostAsJsonAsync($"{Admin}/add-equity-card-distribution-promoter", again with { mobile = "13799999999" }).BodyAsync()));
        await admin.PostAsJsonAsync($"{Admin}/change-equity-card-distribution-promoter-status?userId={userId}", new { status = 0 }).DataAsync();
        // Changing the status of a user who is not a promoter answers 404.
        Assert.Equal(404, Code(await admin.PostAsJsonAsync($"{Admin}/change-equity-card-distribution-promoter-status?userId={Guid.NewGuid()}", new { status = 0 }).BodyAsync()));

        // The keyword is a prefix of the phone number, and site and group narrow the page to this
        // one promoter, whose status is now 0.
        var page = await admin.GetAsync($"{Admin}/get-equity-card-distribution-user-page?siteId={site}&groupId={group}&keyword=1370000000").DataAsync();
        var item = page.GetProperty("items")[0];
        Assert.Equal((1, userId, "wangwu", "13700000002", "north", 0), (page.GetProperty("totalCount").GetInt32(), item.GetProperty("userId").GetGuid(),
            item.GetProperty("name").GetString(), item.GetProperty("phoneNumber").GetString(), item.GetProperty("groupName").GetString(), item.GetProperty("status").GetInt32()));
    }

    [Fact]
    public async Task Promoters_are_added_to_a_group_once_moved_looked_up_and_removed()
    {
        var admin = factory.CreateClient();
        var site = Guid.NewGuid();
        var (south, central) = (await GroupAsync(admin, site, "south"), await GroupAsync(admin, site, "central"));
        var userId = await PromoterAsync(admin, site, south, "zhaoliu", "13700000003");
        var stranger = Guid.NewGuid();
        await factory.SignedIn(stranger, "qianqi", "13700000004").GetAsync("/api/abp/permission-definitions");

        // Both requests are refused with 400: the promoter already belongs to a group, even if the
        // target is a different group, and the stranger is signed in but was never added as a
        // promoter.
        var once = await admin.PostAsJsonAsync($"{Admin}/create-equity-card-distribution-groups-user", new { siteId = site, userIds = new[] { userId }, groupId = central }).BodyAsync();
        var notPromoter = await admin.PostAsJsonAsync($"{Admin}/create-equity-card-distribution-groups-user", new { siteId = site, userIds = new[] { stranger }, groupId = central }).BodyAsync();
        Assert.Equal((400, 400), (Code(once), Code(notPromoter)));

        var member = (await admin.GetAsync($"{Admin}/get-equity-card-distribution-groups-user-page?siteId={site}&groupId={south}&keyword=zhao").DataAsync()).GetProperty("items")[0];
        var groupUserId = member.GetProperty("groupUserId").GetGuid();
        Assert.Equal("13700000003", member.GetProperty("phoneNumber").GetString());
        // Moving uses the membership id from the page row plus the user and target group.
        await admin.PutAsJsonAsync($"{Admin}/update-equity-card-distribution-groups-user?groupUserId={groupUserId}", new { userId, newGroupId = central }).DataAsync();

        Assert.Equal(1, (await admin.GetAsync($"{Groups}/get-user-count?groupId={central}").DataAsync()).GetProperty("totalCount").GetInt32());
        // This endpoint reads a JSON array of user ids from a GET body, which GetAsync cannot
        // send, so the request is built by hand.
        var list = await admin.SendAsync(new HttpRequestMessage(HttpMethod.Get, $"{Groups}/get-list") { Content = JsonContent.Create(new[] { userId }) }).DataAsync();
        Assert.Equal(central, list[0].GetProperty("groupId").GetGuid());
        Assert.Equal(central, (await admin.GetAsync($"{Groups}/get-user-groups?groupUserId={groupUserId}").DataAsync()).GetProperty("groupId").GetGuid());
        Assert.Equal(userId, (await admin.GetAsync($"{Groups}/get-user-groups?groupUserId={groupUserId}&userId={userId}").DataAsync()).GetProperty("userId").GetGuid());
        // A membership id paired with a different user's id answers 404.
        Assert.Equal(404, Code(await admin.GetAsync($"{Groups}/get-user-groups?groupUserId={groupUserId}&userId={stranger}").BodyAsync()));
        Assert.Equal(groupUserId, (await admin.GetAsync($"{Groups}/get-user-groups-by-user-id?userId={userId}").DataAsync()).GetProperty("id").GetGuid());

        // Once the membership is removed, the user has no group, and adding them to south succeeds
        // where the earlier move had been refused.
        await admin.DeleteAsync($"{Admin}/delete-equity-card-distribution-groups-user?groupUserId={groupUserId}").DataAsync();
        Assert.Equal(404, Code(await admin.GetAsync($"{Groups}/get-user-groups-by-user-id?userId={userId}").BodyAsync()));
        await admin.PostAsJsonAsync($"{Admin}/create-equity-card-distribution-groups-user", new { siteId = site, userIds = new[] { userId }, groupId = south }).DataAsync();
    }

    [Fact]
    public async Task A_card_sold_through_a_promoters_invitation_shows_in_the_statistics_the_export_and_the_user_page_totals()
    {
        var admin = factory.CreateClient();
        var site = Guid.NewGuid();
        var group = await GroupAsync(admin, site, "stat");
        var promoter = await PromoterAsync(admin, site, group, "sunba", "13700000005");
        // The default level on site code ecp pays 10% at layer one and an invited bonus of 5;
        // GroupAsync registers groups under the same site code.
        await admin.PostAsJsonAsync("/api/shop/equity-card-distribution-levels-admin/create", new
        {
            siteCode = "ecp", name = "普通", isDefault = true, config = new { bonus = 5, commissionConfigList = new[] { new { layer = 1, percent = 10 } } }
        }).DataAsync();
        var cardId = (await admin.PostAsJsonAsync("/api/shop/equity-card-admin/create-function-admin", new
        {
            siteCode = "ecp", name = "年卡", code = "year", status = 1, price = 100, getType = 1, validityType = 1, timeUnit = 2, validityCount = 1
        }).DataAsync()).GetProperty("id").GetGuid();
        var buyer = factory.SignedIn(Guid.NewGuid(), "zhoujiu", "13700000006");
        // Selecting the card with the promoter as inviter ties the purchase to the promoter.
        await buyer.PostAsync($"/api/shop/equity-cards/select/{cardId}?inviter={promoter}&code=wx", null).DataAsync();
        await ApiClient.BuyCardAsync(buyer, "ecp", cardId);

        // With endTime set to today, the row is expected to show commission 10% of 100 = 10 and an
        // invited bonus of 5.
        var stats = await admin.GetAsync($"{Admin}/get-equity-card-distribution-statistic-page?siteId={site}&groupId={group}&keyword=sunba&endTime={DateTime.Now:yyyy-MM-dd}").DataAsync();
        var row = Assert.Single(stats.GetProperty("items").EnumerateArray());
        Assert.Equal(("sunba", "zhoujiu", 10m, 5m, "stat"), (row.GetProperty("distributionUserName").GetString(), row.GetProperty("buyCardUserName").GetString(),
            row.GetProperty("commission").GetDecimal(), row.GetProperty("invitedBonus").GetDecimal(), row.GetProperty("groupName").GetString()));
        // A start date far in the future excludes the sale, so the total is 0.
        Assert.Equal(0, (await admin.GetAsync($"{Admin}/get-equity-card-distribution-statistic-page?siteId={site}&startTime=2999-01-01").DataAsync()).GetProperty("totalCount").GetInt32());
        var export = await admin.PostAsJsonAsync($"{Admin}/excel-export-distribution-statistic", new { siteId = site });
        // MiniExcel reads the stream as rows keyed by the header cells, and Single expects exactly
        // one sale row. The numeric Commission cell comes back as a double, hence 10d.
        var line = (await export.Content.ReadAsStreamAsync()).Query(useHeaderRow: true).Cast<IDictionary<string, object>>().Single();
        Assert.Equal(("13700000005", "13700000006", 10d), (line["DistributionUserPhoneNum"], line["BuyCardUserPhoneNum"], line["Commission"]));

        var levelId = (await admin.GetAsync("/api/shop/equity-card-distribution-levels-admin/get-by-name?name=普通&siteCode=ecp").DataAsync()).GetProperty("id").GetGuid();
        // Filtering the user page by the 普通 level id finds the promoter with one invitee and the
        // same 10 and 5 totals.
        var user = (await admin.GetAsync($"{Admin}/get-equity-card-distribution-user-page?siteId={site}&levelId={levelId}").DataAsync()).GetProperty("items")[0];
        Assert.Equal(("普通", 1, 10m, 5m), (user.GetProperty("levelName").GetString(), user.GetProperty("totalInvitedCount").GetInt32(),
            user.GetProperty("totalInvitedCommission").GetDecimal(), user.GetProperty("totalInvitedBonus").GetDecimal()));
        // An unknown level id yields an empty page.
        Assert.Equal(0, (await admin.GetAsync($"{Admin}/get-equity-card-distribution-user-page?siteId={site}&levelId={Guid.NewGuid()}").DataAsync()).GetProperty("totalCount").GetInt32());
    }
}
