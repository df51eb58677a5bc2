/*
 * Exercises the sign-in rule admin endpoints and the shopper sign-in, supplement and info
 * endpoints over HTTP. Rule builds one rule body, and SaveRulesAsync stores the two site1 rules
 * the prize test relies on. SeedAsync writes supplement cards and optional points expiring
 * tomorrow directly into the database, and Supplement posts a back-dated sign-in. The factory and
 * its database are shared across the class, so each test signs in with a fresh user id.
 */
using System.Net.Http.Json;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Tests;

public class SignInTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    private const string Admin = "/api/shop/shop-sign-in-rules-admin";
    private const string Api = "/api/shop/shop-sign-in";
    private const string Site = "site1";
    private static readonly DateTime Today = DateTime.Today;

    /// <summary>
    /// Each prize is a (type, count) pair; the assertions below show that type 1 adds points and
    /// type 2 adds supplement cards.
    /// </summary>
    private static object Rule(string name, int days, bool isLoop, int sort, params (int Prize, int Count)[] prizes) => new
    {
        name, days, isLoop, sort, signInPrizeConfig = new { signInPrizes = prizes.Select(p => new { prize = p.Prize, count = p.Count }) }
    };

    // 每天 5 积分（循环）；连续 3 天再得 20 积分与 1 张补签卡
    private Task SaveRulesAsync() => factory.CreateClient().PostAsJsonAsync($"{Admin}/sign-in-rules",
        new { siteCode = Site, signInRules = new[] { Rule("连续3天", 3, false, 2, (1, 20), (2, 1)), Rule("每日签到", 1, true, 1, (1, 5)) } }).DataAsync();

    private Task SeedAsync(Guid userId, int cards, int pointsExpiringTomorrow = 0) => factory.WithDbAsync(async db =>
    {
        db.UserSupplementCards.Add(new UserSupplementCard { Id = Guid.NewGuid(), UserId = userId, SiteCode = Site, Count = cards });
        if (pointsExpiringTomorrow > 0) await db.AddUserPointsAsync(userId, Site, pointsExpiringTomorrow, PointSource.Game, "游戏", Today.AddDays(1));
    });

    private static Task<HttpResponseMessage> Supplement(HttpClient client, DateTime day) =>
        client.PostAsJsonAsync($"{Api}/supplement-sign-in", new { siteCode = Site, signTime = day.ToString("yyyy-MM-dd") });

    [Fact]
    public async Task Rules_are_saved_replacing_the_old_ones_and_read_in_sort_order()
    {
        // site2 keeps out the site1 rules saved by other tests. The second save leaves no trace of
        // the first.
        await factory.CreateClient().PostAsJsonAsync($"{Admin}/sign-in-rules", new { siteCode = "site2", signInRules = new[] { Rule("旧", 2, false, 0, (1, 1)) } }).DataAsync();
        await factory.CreateClient().PostAsJsonAsync($"{Admin}/sign-in-rules", new { siteCode = "site2", signInRules = new[] { Rule("七天", 7, true, 2, (2, 1)), Rule("一天", 1, true, 1, (1, 5)) } }).DataAsync();

        var rules = await factory.CreateClient().GetAsync($"{Admin}/get-sign-in-rules?siteCode=site2").DataAsync();
        // Sort 1 comes before sort 2, so the one-day rule is first and rules[1] is the seven-day
        // one.
        Assert.Equal(["一天", "七天"], rules.EnumerateArray().Select(r => r.GetProperty("name").GetString()));
        Assert.True(rules[1].GetProperty("isLoop").GetBoolean());
        Assert.Equal(2, rules[1].GetProperty("signInPrizeConfig").GetProperty("signInPrizes")[0].GetProperty("prize").GetInt32());
    }

    [Fact]
    public async Task Signing_in_after_supplementing_two_days_gives_the_prizes_of_three_days_and_shows_in_the_info()
    {
        await SaveRulesAsync();
        var userId = Guid.NewGuid();
        await SeedAsync(userId, cards: 2, pointsExpiringTomorrow: 7);
        var client = factory.SignedIn(userId);

        // The two seeded cards pay for the days two and one before today, which makes today the
        // third consecutive day.
        Assert.True((await Supplement(client, Today.AddDays(-2)).DataAsync()).GetProperty("result").GetBoolean());
        await Supplement(client, Today.AddDays(-1)).DataAsync();
        var prizes = await client.PostAsJsonAsync($"{Api}/shop-sign-in", new { siteCode = Site }).DataAsync();
        // Today earns the daily 5 points plus the 3-day reward of 20 points and 1 card, merged by
        // prize type into (1, 25) and (2, 1).
        Assert.Equal([(1, 25), (2, 1)], prizes.EnumerateArray().Select(p => (p.GetProperty("prizeType").GetInt32(), p.GetProperty("count").GetInt32())));

        var info = await client.GetAsync($"{Api}/get-sign-info?siteCode={Site}").DataAsync();
        // 32 = 7 seeded + 25 from today, so the supplements added no points; cards are 2 - 2 used
        // + 1 won = 1.
        Assert.Equal(32, info.GetProperty("totalPoints").GetInt32());
        Assert.Equal(1, info.GetProperty("supplementCards").GetInt32());
        Assert.Equal(3, info.GetProperty("continueCount").GetInt32());
        // Only the 7 seeded points expire tomorrow.
        Assert.Equal(7, info.GetProperty("willExpiredPoint").GetInt32());
        Assert.True(info.GetProperty("isSign").GetBoolean());
        Assert.Equal(2, info.GetProperty("signInRules").GetArrayLength());
    }

    [Fact]
    public async Task Month_lists_the_signed_days_and_the_missed_past_days()
    {
        var client = factory.SignedIn(Guid.NewGuid());
        await client.PostAsJsonAsync($"{Api}/shop-sign-in", new { siteCode = Site }).DataAsync();

        var month = await client.GetAsync($"{Api}/get-month-sign-in?siteCode={Site}&signTime={Today:yyyy-MM-dd}").DataAsync();
        // Every day from the 1st to today is listed, today as type 1 and each earlier day as type
        // 2, because this new user signed in only today.
        var expected = Enumerable.Range(1, Today.Day).Select(d => (new DateTime(Today.Year, Today.Month, d).ToString("yyyy-MM-dd"), d == Today.Day ? 1 : 2));
        Assert.Equal(expected, month.EnumerateArray().Select(m => (m.GetProperty("signTime").GetString()!, m.GetProperty("type").GetInt32())));
    }

    [Fact]
    public async Task Signing_in_twice_a_day_without_a_user_or_supplementing_without_a_card_or_a_coming_day_is_refused()
    {
        Assert.Equal(401, (await factory.CreateClient().PostAsJsonAsync($"{Api}/shop-sign-in", new { siteCode = Site }).BodyAsync()).GetProperty("code").GetInt32());
        var client = factory.SignedIn(Guid.NewGuid());
        await client.PostAsJsonAsync($"{Api}/shop-sign-in", new { siteCode = Site }).DataAsync();
        // The same user's second sign-in today is refused.
        Assert.Equal("今日已签到", (await client.PostAsJsonAsync($"{Api}/shop-sign-in", new { siteCode = Site }).BodyAsync()).GetProperty("message").GetString());
        // This user was never given supplement cards.
        Assert.Equal("补签卡不足", (await Supplement(client, Today.AddDays(-1)).BodyAsync()).GetProperty("message").GetString());

        var userId = Guid.NewGuid();
        await SeedAsync(userId, cards: 1);
        // The user has a card, yet tomorrow is still refused, so the refusal comes from the date.
        var refused = await Supplement(factory.SignedIn(userId), Today.AddDays(1)).BodyAsync();
        Assert.Equal(400, refused.GetProperty("code").GetInt32());
        Assert.Equal("只能补签今天以前的日期", refused.GetProperty("message").GetString());
    }
}
