/*
 * Covers distribution levels, groups, distributor applications, invite codes and invite
 * relationships through their HTTP endpoints. A new applicant is placed on the site's default
 * level, and invite codes issued per user are what the relationship endpoints accept to put one
 * user under another. Admin calls use an unsigned client, while user calls go through SignedIn
 * clients. Each test works in its own site code, which keeps data apart under the shared fixture.
 */
using System.Net;
using System.Net.Http.Json;

namespace QuaviNia.XTime.Shop.Tests;

public class DistributorsTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    private const string Levels = "/api/shop/distribution-levels-admin";
    private const string Admin = "/api/shop/distribution-admin";
    private const string Me = "/api/shop/distribution";
    private const string Codes = "/api/shop/distribution-user-codes";
    private const string Relations = "/api/shop/distribution-user-relationship";

    /// <summary>
    /// Every level built here carries a bonus of 5 and one commission entry, layer 1 at 10%.
    /// isDefault is the part that tests vary.
    /// </summary>
    private static object Level(string site, string name, bool isDefault) =>
        new { siteCode = site, name, isDefault, config = new { bonus = 5, commissionConfigList = new[] { new { layer = 1, percent = 10 } } } };

    /// <summary>
    /// Looks up a level id by its name on a site and takes the first item, so names must be unique
    /// within the site.
    /// </summary>
    private async Task<Guid> LevelIdAsync(HttpClient client, string site, string name) =>
        (await client.GetAsync($"{Levels}/get-distribution-level-page?siteCode={site}&keyword={name}").DataAsync())
        .GetProperty("items")[0].GetProperty("id").GetGuid();

    [Fact]
    public async Task Levels_are_created_paged_updated_switched_read_and_deleted_with_one_default_per_site()
    {
        var client = factory.CreateClient();
        await client.PostAsJsonAsync($"{Levels}/create-distribution-level", Level("lv1", "普通", true)).DataAsync();
        // Creating a second default on lv1 takes the flag from the first, so afterwards only
        // senior is default.
        await client.PostAsJsonAsync($"{Levels}/create-distribution-level", Level("lv1", "高级", true)).DataAsync();
        var ordinary = await LevelIdAsync(client, "lv1", "普通");
        var senior = await LevelIdAsync(client, "lv1", "高级");
        var page = await client.GetAsync($"{Levels}/get-distribution-level-page?siteCode=lv1").DataAsync();
        Assert.Equal(2, page.GetProperty("totalCount").GetInt32());
        Assert.Equal([senior], page.GetProperty("items").EnumerateArray().Where(l => l.GetProperty("isDefault").GetBoolean()).Select(l => l.GetProperty("id").GetGuid()));

        // Updating ordinary with isDefault true moves the flag back, so senior then reads false.
        // The config round-trips with a percent of 10.
        await client.PutAsJsonAsync($"{Levels}/update-distribution-level/{ordinary}", Level("lv1", "白银", true)).DataAsync();
        var level = await client.GetAsync($"{Levels}/get-distribution-level/{ordinary}").DataAsync();
        Assert.Equal("白银", level.GetProperty("name").GetString());
        Assert.Equal(10, level.GetProperty("config").GetProperty("commissionConfigList")[0].GetProperty("percent").GetDecimal());
        Assert.False((await client.GetAsync($"{Levels}/get-distribution-level/{senior}").DataAsync()).GetProperty("isDefault").GetBoolean());

        await client.PutAsJsonAsync($"{Levels}/update-distribution-level-status/{ordinary}", new { status = 0 }).DataAsync();
        Assert.Equal(0, (await client.GetAsync($"{Levels}/get-distribution-level/{ordinary}").DataAsync()).GetProperty("status").GetInt32());

        // A deleted level reads as 404.
        await client.DeleteAsync($"{Levels}/delete-distribution-level/{ordinary}").DataAsync();
        Assert.Equal(404, (await client.GetAsync($"{Levels}/get-distribution-level/{ordinary}").BodyAsync()).GetProperty("code").GetInt32());
    }

    [Fact]
    public async Task Level_without_config_answers_400()
    {
        // With no config, the create answers HTTP 400 with the Config field message.
        var response = await factory.CreateClient().PostAsJsonAsync($"{Levels}/create-distribution-level", new { siteCode = "lv2", name = "普通" });

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains("Config不能为空。", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Groups_are_created_paged_renamed_and_deleted()
    {
        var client = factory.CreateClient();
        await client.PostAsJsonAsync($"{Admin}/create", new { siteCode = "gp1", name = "华东", code = "east" }).DataAsync();
        // The page keyword matches the group's code, east, as well.
        var page = await client.GetAsync($"{Admin}/get-distribution-groups-page?siteCode=gp1&keyword=east").DataAsync();
        var groupId = page.GetProperty("items")[0].GetProperty("groupId").GetGuid();

        await client.PutAsJsonAsync($"{Admin}/update-distribution-groups?groupId={groupId}", new { name = "华南" }).DataAsync();
        page = await client.GetAsync($"{Admin}/get-distribution-groups-page?siteCode=gp1").DataAsync();
        Assert.Equal("华南", page.GetProperty("items")[0].GetProperty("name").GetString());

        await client.DeleteAsync($"{Admin}/delete-distribution-groups?groupId={groupId}").DataAsync();
        // A second delete of the same group answers 404 in the body.
        Assert.Equal(404, (await client.DeleteAsync($"{Admin}/delete-distribution-groups?groupId={groupId}").BodyAsync()).GetProperty("code").GetInt32());
    }

    [Fact]
    public async Task Distributor_applies_with_the_default_level_and_is_reviewed_switched_regraded_and_read()
    {
        var admin = factory.CreateClient();
        await admin.PostAsJsonAsync($"{Levels}/create-distribution-level", Level("ds1", "普通", true)).DataAsync();
        // 普通 is the site's default level and 高级 is not. The applicant below starts on the default.
        await admin.PostAsJsonAsync($"{Levels}/create-distribution-level", Level("ds1", "高级", false)).DataAsync();
        var senior = await LevelIdAsync(admin, "ds1", "高级");
        // The user signs in with a user name and phone number, which the admin page and the detail
        // read back.
        var user = factory.SignedIn(Guid.NewGuid(), "wangwu", "13900000001");

        await user.PostAsJsonAsync($"{Me}/create", new { siteCode = "ds1" }).DataAsync();
        // A second application on the same site is refused with 400.
        Assert.Equal(400, (await user.PostAsJsonAsync($"{Me}/create", new { siteCode = "ds1" }).BodyAsync()).GetProperty("code").GetInt32());
        var mine = await user.PostAsync($"{Me}/select", null).DataAsync();
        Assert.Equal("普通", mine.GetProperty("groupName").GetString());
        // A new application starts in review status 0 on the default level.
        Assert.Equal(0, mine.GetProperty("reviewStatus").GetInt32());

        // The keyword 139 finds the applicant by phone number.
        var page = await admin.GetAsync($"{Admin}/get-distribution-groups-user-page?siteCode=ds1&reviewStatus=0&keyword=139").DataAsync();
        var id = page.GetProperty("items")[0].GetProperty("groupUserId").GetGuid();
        await admin.PutAsJsonAsync($"{Admin}/update-review-status", new { id, reviewStatus = 1 }).DataAsync();
        await admin.PutAsJsonAsync($"{Admin}/update-status", new { id, status = 0 }).DataAsync();
        // Moving to the senior level through update keeps the disabled status (0) set just before,
        // as the read-back shows.
        await admin.PutAsJsonAsync($"{Admin}/update", new { id, groupId = senior, reviewStatus = 1 }).DataAsync();

        var item = (await admin.GetAsync($"{Admin}/get-distribution-groups-user-page?siteCode=ds1&groupId={senior}").DataAsync()).GetProperty("items")[0];
        Assert.Equal(("wangwu", 1, 0), (item.GetProperty("name").GetString(), item.GetProperty("reviewStatus").GetInt32(), item.GetProperty("status").GetInt32()));
        var detail = await admin.PostAsync($"{Admin}/select/{id}", null).DataAsync();
        // The detail reports the new level name and the phone number given at sign-in.
        Assert.Equal(("高级", "13900000001"), (detail.GetProperty("groupName").GetString(), detail.GetProperty("phoneNumber").GetString()));
    }

    [Fact]
    public async Task Signed_out_callers_are_refused_and_unknown_ids_answer_404()
    {
        var client = factory.CreateClient();
        // Each user-side endpoint answers 401 in the body when no user is signed in.
        Assert.Equal(401, (await client.PostAsJsonAsync($"{Me}/create", new { siteCode = "ds2" }).BodyAsync()).GetProperty("code").GetInt32());
        Assert.Equal(401, (await client.PostAsync($"{Me}/select", null).BodyAsync()).GetProperty("code").GetInt32());
        Assert.Equal(401, (await client.PostAsync($"{Codes}/select", null).BodyAsync()).GetProperty("code").GetInt32());
        Assert.Equal(401, (await client.GetAsync($"{Relations}/get-page?siteCode=ds2").BodyAsync()).GetProperty("code").GetInt32());

        // The same unsigned client reaches the admin endpoints, which answer 404 for ids that
        // don't exist.
        Assert.Equal(404, (await client.PostAsync($"{Admin}/select/{Guid.NewGuid()}", null).BodyAsync()).GetProperty("code").GetInt32());
        Assert.Equal(404, (await client.PutAsJsonAsync($"{Admin}/update-status", new { id = Guid.NewGuid(), status = 1 }).BodyAsync()).GetProperty("code").GetInt32());
        Assert.Equal(404, (await client.PutAsJsonAsync($"{Admin}/update", new { id = Guid.NewGuid(), groupId = Guid.NewGuid() }).BodyAsync()).GetProperty("code").GetInt32());
    }

    [Fact]
    public async Task Users_join_under_an_inviter_by_code_once_never_under_themselves_and_page_their_direct_invitees()
    {
        Guid a = Guid.NewGuid(), b = Guid.NewGuid(), c = Guid.NewGuid();
        var admin = factory.CreateClient();
        var (userA, userB) = (factory.SignedIn(a, "zhaoliu"), factory.SignedIn(b, "sunqi"));
        // The admin function issues codes per user. A second issue for the same user is refused
        // with 400.
        await admin.PostAsync($"{Codes}/create-function?userId={a}", null).DataAsync();
        await admin.PostAsync($"{Codes}/create-function?userId={b}", null).DataAsync();
        Assert.Equal(400, (await admin.PostAsync($"{Codes}/create-function?userId={a}", null).BodyAsync()).GetProperty("code").GetInt32());
        var codeA = (await userA.PostAsync($"{Codes}/select", null).DataAsync()).GetProperty("code").GetString();
        var codeB = (await userB.PostAsync($"{Codes}/select", null).DataAsync()).GetProperty("code").GetString();

        // B joins under A by code as the signed-in user. The admin function then places C under B
        // by code, for a user who never signs in.
        await userB.PostAsJsonAsync($"{Relations}/create-user-relationship", new { siteCode = "rs1", inviterCode = codeA }).DataAsync();
        await admin.PostAsJsonAsync($"{Relations}/create-function", new { siteCode = "rs1", userId = c, inviterCode = codeB }).DataAsync();

        // The three rule breaches answer 400, while an unknown code answers 404.
        var refusals = new[]
        {
            (userB, codeA, 400), // 已有上级
            (userA, codeA, 400), // 自己
            (userA, codeB, 400), // 自己的下级
            (userA, "NOPE0000", 404)
        };
        foreach (var (client, code, expected) in refusals)
        {
            var body = await client.PostAsJsonAsync($"{Relations}/create-user-relationship", new { siteCode = "rs1", inviterCode = code }).BodyAsync();
            Assert.Equal(expected, body.GetProperty("code").GetInt32());
        }

        // A's page holds only B, at layer 1, with the inviter name taken from A's sign-in name. C,
        // placed under B, does not appear.
        var page = await userA.GetAsync($"{Relations}/get-page?siteCode=rs1").DataAsync();
        var invitee = Assert.Single(page.GetProperty("items").EnumerateArray());
        Assert.Equal((b, "sunqi", "zhaoliu", 1), (invitee.GetProperty("userId").GetGuid(), invitee.GetProperty("userName").GetString(),
            invitee.GetProperty("inviterName").GetString(), invitee.GetProperty("layer").GetInt32()));

        // B's distributor record picks up its inviter's name from the relationship made earlier.
        await userB.PostAsJsonAsync($"{Me}/create", new { siteCode = "rs1" }).DataAsync();
        Assert.Equal("zhaoliu", (await userB.PostAsync($"{Me}/select", null).DataAsync()).GetProperty("inviterName").GetString());
    }
}
