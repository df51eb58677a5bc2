/*
 * Exercises the shop's equity-card distribution HTTP API end to end: admin upkeep of distribution
 * levels, per-user invite codes, joining under an inviter, and the commissions and bonuses booked
 * after a card is paid. Three helpers build the shared setup: CreateLevelsAsync seeds two levels
 * for a site, CodeAsync signs a user in and obtains their invite code, and JoinAsync places a user
 * under an inviter. xUnit hands the same ShopHostFactory instance to every test in the class, and
 * each test keeps its rows apart by using its own site code and fresh Guids.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace QuaviNia.XTime.Shop.Tests;

/// <summary>
/// The factory parameter is captured by the primary constructor and used by every helper and test
/// to build anonymous or signed-in clients.
/// </summary>
public class EquityCardDistributionLevelsTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    private const string Api = "/api/shop";
    /// <summary>
    /// These are the admin routes for levels; the first test also reads the same level through the
    /// member-facing equity-card-distribution-levels routes.
    /// </summary>
    private const string Levels = $"{Api}/equity-card-distribution-levels-admin";
    private const string Relations = $"{Api}/equity-card-distribution-user-relationship";

    /// <summary>普通（默认，一层 10%、二层 5%）与高级（邀请 1 人购卡，奖励 20，一层 20%、二层 10%）</summary>
    private async Task CreateLevelsAsync(string site)
    {
        var admin = factory.CreateClient();
        await admin.PostAsJsonAsync($"{Levels}/create", new
        {
            siteCode = site, name = "普通", isDefault = true, sort = 0,
            config = new { commissionConfigList = new[] { new { layer = 1, percent = 10 }, new { layer = 2, percent = 5 } } }
        }).DataAsync();
        // Sort 1 places this level after the sort-0 default, and the detail check near the end of
        // the paid-card test expects it at index 1 of equityCardUserLevelDetailList.
        await admin.PostAsJsonAsync($"{Levels}/create", new
        {
            siteCode = site, name = "高级", sort = 1, config = new
            {
                bonus = 20, condition = new { isDistribution = true, distributionCount = 1 },
                commissionConfigList = new[] { new { layer = 1, percent = 20 }, new { layer = 2, percent = 10 } }
            }
        }).DataAsync();
    }

    /// <summary>
    /// A repeat call for the same user returns the same code (see the second test), so this helper
    /// also works as a lookup. The name given here is the user's display name, which is why
    /// CodeAsync(b, "bb") later makes the purchase record show "bb" as inviter.
    /// </summary>
    private async Task<string> CodeAsync(Guid user, string name = "zhangsan") =>
        (await factory.SignedIn(user, name).PostAsync($"{Api}/equity-card-distribution-user-codes/create?userId={user}", null).DataAsync()).GetProperty("code").GetString()!;

    /// <summary>
    /// Returns the whole response body rather than only its data part, so callers can check a
    /// success result or a refusal's code and message. The inviter value may be an invite code or,
    /// as the refusal test shows, a user Guid in string form.
    /// </summary>
    private Task<JsonElement> JoinAsync(string site, Guid user, string inviter) =>
        factory.CreateClient().PostAsJsonAsync($"{Relations}/create", new { siteCode = site, userId = user, inviterCode = inviter }).BodyAsync();

    [Fact]
    public async Task Levels_are_created_paged_read_by_id_and_name_updated_and_deleted()
    {
        await CreateLevelsAsync("lv-other"); // 另一站点的同名等级在先：按名称查询只答本站点的
        await CreateLevelsAsync("lv-site");
        var admin = factory.CreateClient();
        // Both sites hold a level named 高级, so Assert.Single on keyword 高 checks the site filter
        // as well as the keyword filter.
        var page = await admin.GetAsync($"{Levels}/get-page?siteCode=lv-site&keyword=高").DataAsync();
        var row = Assert.Single(page.GetProperty("items").EnumerateArray());
        var id = row.GetProperty("id").GetGuid();
        // In the paged row, config is a serialized JSON string with Pascal-case keys, while
        // get/{id} returns it as a nested object with camel-case keys, hence the two different
        // reads.
        Assert.Contains("\"Bonus\":20", row.GetProperty("config").GetString());
        Assert.Equal(20, (await admin.GetAsync($"{Levels}/get/{id}").DataAsync()).GetProperty("config").GetProperty("bonus").GetDecimal());

        // The update sends only synopsis, sort and a config containing bonus; the get-by-name read
        // that follows expects all three new values.
        await admin.PutAsJsonAsync($"{Levels}/update/{id}", new { synopsis = "邀请即升", sort = 2, config = new { bonus = 30 } }).DataAsync();
        var byName = await admin.GetAsync($"{Levels}/get-by-name?name=高级&siteCode=lv-site").DataAsync();
        Assert.Equal(("邀请即升", 2, 30m), (byName.GetProperty("synopsis").GetString(), byName.GetProperty("sort").GetInt32(), byName.GetProperty("config").GetProperty("bonus").GetDecimal()));
        var member = await admin.GetAsync($"{Api}/equity-card-distribution-levels/get-by-id/{id}").DataAsync();
        Assert.Equal(("lv-site", "高级"), (member.GetProperty("siteCode").GetString(), member.GetProperty("name").GetString()));
        Assert.Equal(id, (await admin.GetAsync($"{Api}/equity-card-distribution-levels/get-by-name?name=高级&siteCode=lv-site").DataAsync()).GetProperty("id").GetGuid());

        // Both sites were seeded with a 普通 level, so a second 普通 is accepted across sites but
        // refused with 400 inside lv-site.
        var taken = await admin.PostAsJsonAsync($"{Levels}/create", new { siteCode = "lv-site", name = "普通" }).BodyAsync();
        Assert.Equal((400, "等级名称已存在"), (taken.GetProperty("code").GetInt32(), taken.GetProperty("message").GetString()));
        await admin.DeleteAsync($"{Levels}/delete/{id}").DataAsync();
        // After the delete, the lookup by id answers with code 404 in the response body.
        Assert.Equal(404, (await admin.GetAsync($"{Levels}/get/{id}").BodyAsync()).GetProperty("code").GetInt32());
    }

    [Fact]
    public async Task Invite_code_is_made_once_and_found_by_user_and_by_code()
    {
        var user = Guid.NewGuid();
        var code = await CodeAsync(user);
        // Getting the same code twice shows that a code is made once per user and returned on
        // later calls.
        Assert.Equal(code, await CodeAsync(user));
        var client = factory.SignedIn(user);
        Assert.Equal(code, (await client.PostAsync($"{Api}/equity-card-distribution-user-codes/select", null).DataAsync()).GetProperty("code").GetString());
        Assert.Equal(code, (await client.GetAsync($"{Api}/equity-card-distribution-user-codes/get-by-user-id?userId={user}").DataAsync()).GetProperty("code").GetString());
        // Without a signed-in user, select answers 401.
        Assert.Equal(401, (await factory.CreateClient().PostAsync($"{Api}/equity-card-distribution-user-codes/select", null).BodyAsync()).GetProperty("code").GetInt32());

        const string admin = $"{Api}/equity-card-distribution-user-codes-admin";
        var other = Guid.NewGuid();
        // For a user who has no code yet, the admin select answers 404 and the admin get answers
        // 204 No Content. Only after create do both return the code.
        Assert.Equal(404, (await client.PostAsync($"{admin}/select?userId={other}", null).BodyAsync()).GetProperty("code").GetInt32());
        Assert.Equal(HttpStatusCode.NoContent, (await client.GetAsync($"{admin}/get?userId={other}")).StatusCode);
        var made = await client.PostAsync($"{admin}/create?userId={other}", null).DataAsync();
        Assert.Equal(made.GetProperty("code").GetString(), (await client.PostAsync($"{admin}/select?userId={other}", null).DataAsync()).GetProperty("code").GetString());
        // The admin get finds a code record either by inviteCode or by userId.
        Assert.Equal(other, (await client.GetFromJsonAsync<JsonElement>($"{admin}/get?inviteCode={made.GetProperty("code").GetString()}")).GetProperty("userId").GetGuid());
        Assert.Equal(made.GetProperty("code").GetString(), (await client.GetFromJsonAsync<JsonElement>($"{admin}/get?userId={other}")).GetProperty("code").GetString());
    }

    [Fact]
    public async Task A_paid_card_pays_the_first_and_second_inviters_by_their_levels_and_shows_in_the_statistics()
    {
        await CreateLevelsAsync("eq-site");
        var (a, b, c) = (Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
        // B joins under A's code. When C later buys through B, B is C's first-layer inviter and A
        // is the second layer.
        await JoinAsync("eq-site", b, await CodeAsync(a));
        // The card costs 100, and every commission below is a percentage of this price.
        var cardId = (await factory.CreateClient().PostAsJsonAsync($"{Api}/equity-card-admin/create-function-admin", new
        {
            siteCode = "eq-site", name = "年卡", code = "year", status = 1, price = 100, getType = 1, validityType = 1, timeUnit = 2, validityCount = 1
        }).DataAsync()).GetProperty("id").GetGuid();
        await CodeAsync(b, "bb");
        var buyer = factory.SignedIn(c, "cc");
        // Selecting the card with inviter={b} ties C's coming purchase to B.
        await buyer.PostAsync($"{Api}/equity-cards/select/{cardId}?inviter={b}&code=wx", null).DataAsync();
        var pay = await ApiClient.BuyCardAsync(buyer, "eq-site", cardId);
        // The payment's appId doubles as the card record id in the record lookup below.
        var recordId = pay.GetProperty("appId").GetString();
        var record = await buyer.GetAsync($"{Api}/equity-card-record-admin/get-equity-card-record-function/{recordId}").DataAsync();
        Assert.Equal("bb", record.GetProperty("inviter").GetString());
        // Running the capital calculation again for the paid order returns the inviter chain: B
        // first, A second.
        var again = await factory.CreateClient().PostAsync($"{Api}/equity-cards-distribution/distribution-capital-cal?userId={c}&orderNo={pay.GetProperty("orderNo").GetString()}&recordId={recordId}&siteCode=eq-site", null).DataAsync();
        Assert.Equal((b, a), (again.GetProperty("firstInvitedId").GetGuid(), again.GetProperty("secondInvitedId").GetGuid()));

        // B 升为高级：佣金 20%、邀请奖励与升级奖励各 20；A 仍为普通：二层 5%
        var stats = await factory.SignedIn(b).PostAsync($"{Relations}/select?equityCardId={cardId}", null).DataAsync();
        // Expected for B: 20% of 100 = 20 commission, plus 20 invited bonus and 20 level bonus, so
        // 20 + 20 + 20 = 60 total income.
        Assert.Equal((1, 20m, 20m, 20m, 60m), (stats.GetProperty("totalInvitedCount").GetInt32(), stats.GetProperty("totalDirectInvitedCommission").GetDecimal(),
            stats.GetProperty("totalInvitedBonus").GetDecimal(), stats.GetProperty("totalLevelBonus").GetDecimal(), stats.GetProperty("totalIncome").GetDecimal()));
        var top = await factory.SignedIn(a).PostAsync($"{Relations}/select?equityCardId={cardId}", null).DataAsync();
        // A earns only the second-layer share, 5% of 100 = 5, which is also A's whole income, and
        // A's invited count is 0.
        Assert.Equal((0, 5m, 5m), (top.GetProperty("totalInvitedCount").GetInt32(), top.GetProperty("totalIndirectInvitedCommission").GetDecimal(), top.GetProperty("totalIncome").GetDecimal()));
        var members = await factory.CreateClient().GetAsync($"{Relations}/get-page?siteCode=eq-site&equityCardId={cardId}").DataAsync();
        // The member page for this card is expected to list B before A.
        Assert.Equal([b, a], members.GetProperty("items").EnumerateArray().Select(m => m.GetProperty("userId").GetGuid()));

        var levelId = (await factory.CreateClient().GetAsync($"{Levels}/get-by-name?name=高级&siteCode=eq-site").DataAsync()).GetProperty("id").GetGuid();
        // B's user-level record is expected to point at the 高级 level of eq-site.
        Assert.Equal(levelId, (await factory.CreateClient().GetAsync($"{Api}/equity-card-distribution-user-levels/get-by-user-id?userId={b}").DataAsync()).GetProperty("distributionLevelId").GetGuid());
        var detail = await factory.SignedIn(a).PostAsync($"{Relations}/select-level-detail?equityCardId={cardId}", null).DataAsync();
        var high = detail.GetProperty("equityCardUserLevelDetailList")[1];
        Assert.Equal(("高级", true, 1, 1), (high.GetProperty("distributionLevelName").GetString(), high.GetProperty("isUpGrade").GetBoolean(),
            high.GetProperty("needCount").GetInt32(), high.GetProperty("needThisCount").GetInt32()));

        // With status 1, B's invitee list holds only C, flagged as having bought this card.
        var invitees = await factory.SignedIn(b).PostAsJsonAsync($"{Relations}/select", new { status = 1 }).DataAsync();
        var invitee = Assert.Single(invitees.GetProperty("items").EnumerateArray());
        Assert.Equal(("cc", true, cardId), (invitee.GetProperty("userName").GetString(), invitee.GetProperty("isBuyCard").GetBoolean(), invitee.GetProperty("equityCardId").GetGuid()));
        // An anonymous query for A's invitees on this card returns B, who has not bought it.
        var friends = await factory.CreateClient().PostAsJsonAsync($"{Relations}/select", new { equityCardId = cardId, userId = a }).DataAsync();
        Assert.False(Assert.Single(friends.GetProperty("items").EnumerateArray()).GetProperty("isBuyCard").GetBoolean());
        var all = await factory.CreateClient().GetAsync($"{Relations}/get-page?siteCode=eq-site&keyword=cc").DataAsync();
        // Keyword cc finds C's two relation rows: layer 1 under B and layer 2 under A.
        Assert.Equal([1, 2], all.GetProperty("items").EnumerateArray().Select(r => r.GetProperty("layer").GetInt32()));
    }

    [Fact]
    public async Task No_upgrade_bonus_when_the_level_was_reached_before_the_order_whether_or_not_it_was_read()
    {
        // This level pays a bonus of 30 once a user has two customers; up-site has no default
        // level.
        await factory.CreateClient().PostAsJsonAsync($"{Levels}/create",
            new { siteCode = "up-site", name = "满二人", sort = 1, config = new { bonus = 30, condition = new { isCustomer = true, customerCount = 2 } } }).DataAsync();
        var cardId = (await factory.CreateClient().PostAsJsonAsync($"{Api}/equity-card-admin/create-function-admin", new
        {
            siteCode = "up-site", name = "年卡", code = "year", status = 1, price = 100, getType = 1, validityType = 1, timeUnit = 2, validityCount = 1
        }).DataAsync()).GetProperty("id").GetGuid();

        // 邀请人已有 2 名直接邀请的会员（已够“满二人”），读过或没读过其等级，之后其中一人购卡
        async Task<decimal> LevelBonusAsync(bool read)
        {
            // Each call uses new users, so the read and unread runs share no state.
            var (inviter, m1, m2) = (Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
            var code = await CodeAsync(inviter);
            await JoinAsync("up-site", m1, code);
            await JoinAsync("up-site", m2, code);
            // When read is true, the inviter's level is fetched after the two joins and before any
            // order. This is the case where the level may have been worked out already.
            if (read) await factory.CreateClient().GetAsync($"{Api}/equity-card-distribution-user-levels/get-by-user-id?userId={inviter}").DataAsync();
            // Unlike BuyCardAsync, this purchase runs in two steps: create the order, then trigger
            // the payment callback with the returned appId.
            var appId = (await factory.SignedIn(m1).PostAsJsonAsync($"{Api}/equity-card-records/create-order-function",
                new { channelCode = "wxapp", siteCode = "up-site", clientId = "o", equityCardId = cardId }).DataAsync()).GetProperty("data").GetProperty("appId").GetString();
            await factory.CreateClient().PostAsync($"{Api}/equity-card-records/order-pay-callback-function?appId={appId}", null).BodyAsync();
            return (await factory.SignedIn(inviter).PostAsync($"{Relations}/select?equityCardId={cardId}", null).DataAsync()).GetProperty("totalLevelBonus").GetDecimal();
        }

        // Both runs must report 0, because the inviter already met the two-customer condition
        // before the order was paid.
        Assert.Equal((0m, 0m), (await LevelBonusAsync(read: true), await LevelBonusAsync(read: false)));
    }

    [Fact]
    public async Task Joining_is_refused_under_oneself_an_own_invitee_a_second_time_or_an_unknown_inviter()
    {
        var (a, b) = (Guid.NewGuid(), Guid.NewGuid());
        var codeA = await CodeAsync(a);
        await CodeAsync(b); // B 登录过，可凭其用户Id 邀请
        // B joining under A's code must succeed before the refusal cases, since they rely on A
        // being B's inviter.
        Assert.True((await JoinAsync("j-site", b, codeA)).GetProperty("data").GetProperty("result").GetBoolean());
        // The cases are: A under its own code; A under B, passed by user Guid, who is A's own
        // invitee; B joining a second time; and a code that matches no inviter.
        foreach (var (user, inviter, code, message) in new[]
                 {
                     (a, codeA, 400, "不能加入自己或自己邀请的会员之下"), (a, b.ToString(), 400, "不能加入自己或自己邀请的会员之下"),
                     (b, codeA, 400, "已有邀请人，不能再次加入"), (Guid.NewGuid(), "NOPE", 404, "邀请人不存在")
                 })
        {
            var refused = await JoinAsync("j-site", user, inviter);
            Assert.Equal((code, message), (refused.GetProperty("code").GetInt32(), refused.GetProperty("message").GetString()));
        }
        // select-level-detail requires a signed-in user; with a random card id it still answers
        // 401 first.
        Assert.Equal(401, (await factory.CreateClient().PostAsync($"{Relations}/select-level-detail?equityCardId={Guid.NewGuid()}", null).BodyAsync()).GetProperty("code").GetInt32());
    }
}
