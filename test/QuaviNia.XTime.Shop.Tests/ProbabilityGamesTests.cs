/*
 * Drives the probability-game admin and shopper endpoints over HTTP against a ShopHostFactory
 * host, checking results through the JSON responses and, for points, directly in the database.
 * Game builds a create or update body, CreateAsync posts it and finds the new id by searching the
 * admin page for its name, PlayAsync draws once as a signed-in user, and PointsAsync can grant
 * points before reading the balance. As an xUnit class fixture the factory and its database are
 * shared by every test here, so each test uses its own game names and fresh user ids.
 */
using System.Net.Http.Json;
using System.Text.Json;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Tests;

public class ProbabilityGamesTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    private const string Admin = "/api/shop/probability-games-admin";
    private const string Api = "/api/shop/probability-games";

    /// <summary>
    /// There is only one prize, and its rate is 100, so a draw wins it while its count lasts. Dates
    /// are relative to now: the default startInDays of -1 runs the game from yesterday to nine days
    /// ahead, while 2 starts it in two days and ends it in twelve, so it is not yet open.
    /// </summary>
    private static object Game(string name, int stock = 5, int deduction = 0, int totalPlays = 0, int startInDays = -1, int joinType = 0, Guid[]? roles = null) => new
    {
        siteCode = "site1", name, code = name, type = 1, joinType, deductionPointCount = deduction, totalJoinLimitTime = totalPlays,
        startDate = DateTime.Now.AddDays(startInDays), endDate = DateTime.Now.AddDays(startInDays + 10), config = new { failMessage = "谢谢参与", roles = roles?.Select(id => new { id }) },
        probabilityGamePrizes = new[] { new { name = "8积分", type = 1, pointCount = 8, count = stock, rate = 100f } }
    };

    private async Task<Guid> CreateAsync(object game, string name)
    {
        var client = factory.CreateClient();
        await client.PostAsJsonAsync($"{Admin}/create-probability-games", game).DataAsync();
        var page = await client.GetAsync($"{Admin}/get-probability-games-page?siteCode=site1&keyword={name}").DataAsync();
        // Taking the first item gives the new game only because the keyword is a name no other
        // test in the shared database uses.
        return page.GetProperty("items")[0].GetProperty("id").GetGuid();
    }

    private async Task<int> PointsAsync(Guid userId, int grant = 0)
    {
        // The grant is written before the read, so the returned balance already includes it.
        if (grant > 0) await factory.WithDbAsync(db => db.AddUserPointsAsync(userId, "site1", grant, PointSource.Admin, null));
        return await factory.ReadDbAsync(db => db.GetUserPointsAsync(userId, "site1"));
    }

    private Task<JsonElement> PlayAsync(Guid userId, Guid id) => factory.SignedIn(userId).GetAsync($"{Api}/get-probability-game-prize/{id}").BodyAsync();

    [Fact]
    public async Task Game_is_created_paged_updated_read_switched_and_its_prizes_listed()
    {
        var client = factory.CreateClient();
        var id = await CreateAsync(Game("wheel"), "wheel");

        // The update renames the game to dice and sets a 10-point cost. Game always sends type 1,
        // so paging with type 1 finds the game once and type 0 finds nothing.
        var update = Game("dice", deduction: 10);
        await client.PutAsJsonAsync($"{Admin}/update-probability-games/{id}", update).DataAsync();
        var page = await client.GetAsync($"{Admin}/get-probability-games-page?siteCode=site1&probabilityGamesType=1&keyword=dice").DataAsync();
        Assert.Equal(1, page.GetProperty("totalCount").GetInt32());
        Assert.Equal(0, (await client.GetAsync($"{Admin}/get-probability-games-page?siteCode=site1&probabilityGamesType=0&keyword=dice").DataAsync()).GetProperty("totalCount").GetInt32());

        var game = await client.GetAsync($"{Admin}/get-probability-games/{id}").DataAsync();
        Assert.Equal("dice", game.GetProperty("name").GetString());
        Assert.Equal("谢谢参与", game.GetProperty("config").GetProperty("failMessage").GetString());
        var prizes = await client.GetAsync($"{Admin}/get-probability-game-prizes/{id}").DataAsync();
        Assert.Equal("8积分", Assert.Single(prizes.EnumerateArray()).GetProperty("name").GetString());

        // page was read before the status switch, so this checks the starting status of 1; the
        // page read after the PUT shows 0.
        Assert.Equal(1, page.GetProperty("items")[0].GetProperty("status").GetInt32());
        await client.PutAsync($"{Admin}/update-probability-games-status/{id}", null).DataAsync();
        var switched = await client.GetAsync($"{Admin}/get-probability-games-page?siteCode=site1&keyword=dice").DataAsync();
        Assert.Equal(0, switched.GetProperty("items")[0].GetProperty("status").GetInt32());
    }

    [Fact]
    public async Task Playing_draws_a_prize_by_probability_takes_its_stock_credits_points_and_is_recorded()
    {
        var id = await CreateAsync(Game("one-prize", stock: 1), "one-prize");
        var user = Guid.NewGuid();

        // With stock 1, the first draw takes the only prize and credits 8 points. The second finds
        // no stock, returns the no-prize type and leaves the balance at 8.
        var won = (await PlayAsync(user, id)).GetProperty("data");
        Assert.Equal("8积分", won.GetProperty("name").GetString());
        Assert.Equal(8, await PointsAsync(user));
        var lost = (await PlayAsync(user, id)).GetProperty("data");
        Assert.Equal((int)PrizeType.None, lost.GetProperty("type").GetInt32());
        Assert.Equal(8, await PointsAsync(user));

        var client = factory.CreateClient();
        // Stock has dropped from 1 to 0, and filtering records with isWin=1 leaves only the first,
        // winning draw.
        Assert.Equal(0, (await client.GetAsync($"{Admin}/get-probability-game-prizes/{id}").DataAsync())[0].GetProperty("count").GetInt32());
        var records = await client.GetAsync($"{Admin}/get-probability-game-records-page?siteCode=site1&probabilityGameId={id}&isWin=1").DataAsync();
        var record = Assert.Single(records.GetProperty("items").EnumerateArray());
        Assert.Equal("zhangsan", record.GetProperty("userName").GetString());
        Assert.Equal((int)PrizeReceiveStatus.Received, record.GetProperty("status").GetInt32());
        var page = await client.GetAsync($"{Admin}/get-probability-games-page?siteCode=site1&keyword=one-prize").DataAsync();
        Assert.Equal(1, page.GetProperty("items")[0].GetProperty("totalWinUser").GetInt32());
    }

    [Fact]
    public async Task Shoppers_see_a_game_the_games_in_progress_and_their_own_records()
    {
        var id = await CreateAsync(Game("shop", totalPlays: 3), "shop");
        await CreateAsync(Game("later", startInDays: 2), "later");
        var user = Guid.NewGuid();
        await PlayAsync(user, id);
        var client = factory.SignedIn(user);

        var game = await client.GetAsync($"{Api}/get-probability-games/{id}").DataAsync();
        // totalPlays 3 minus the one draw made above leaves 2.
        Assert.Equal(2, game.GetProperty("remainderCount").GetInt32());
        Assert.Equal("13800000000", game.GetProperty("probabilityGameRecords")[0].GetProperty("userMobile").GetString());
        // The large page size lets all games in the shared database fit on one page, so the
        // absence of the not-yet-started game is meaningful.
        var inProgress = await client.GetAsync($"{Api}/get-in-progress-probability-games?siteCode=site1&pageSize=50").DataAsync();
        Assert.DoesNotContain(inProgress.GetProperty("items").EnumerateArray(), g => g.GetProperty("name").GetString() == "later");
        // prizeType=1 matches the points prize this fresh user won above.
        var mine = await client.GetAsync($"{Api}/get-probability-games-user-records?prizeType=1").DataAsync();
        Assert.Equal(id, Assert.Single(mine.GetProperty("items").EnumerateArray()).GetProperty("gameId").GetGuid());
    }

    [Fact]
    public async Task Playing_is_refused_without_sign_in_when_off_out_of_time_out_of_plays_or_points_and_takes_the_points_it_costs()
    {
        var id = await CreateAsync(Game("limited", totalPlays: 1), "limited");
        var user = Guid.NewGuid();
        // Without sign-in the draw answers 401, and a random game id answers 404.
        Assert.Equal(401, (await factory.CreateClient().GetAsync($"{Api}/get-probability-game-prize/{id}").BodyAsync()).GetProperty("code").GetInt32());
        Assert.Equal(404, (await PlayAsync(user, Guid.NewGuid())).GetProperty("code").GetInt32());
        // totalPlays is 1, so this draw wins 8 points and uses the only play, and the next is
        // refused.
        await PlayAsync(user, id);
        Assert.Equal("抽奖次数已用完", (await PlayAsync(user, id)).GetProperty("message").GetString());

        // This game starts two days ahead, so it is outside its time window.
        Assert.Equal("不在游戏时间内", (await PlayAsync(user, await CreateAsync(Game("future", startInDays: 2), "future"))).GetProperty("message").GetString());
        var off = await CreateAsync(Game("off"), "off");
        // The status switch turns this fresh game off.
        await factory.CreateClient().PutAsync($"{Admin}/update-probability-games-status/{off}", null).DataAsync();
        Assert.Equal("游戏未开启", (await PlayAsync(user, off)).GetProperty("message").GetString());
        var paid = await CreateAsync(Game("paid", deduction: 10), "paid");
        var refused = await PlayAsync(user, paid);
        // The user holds only the 8 points from the limited game, short of the 10 this game costs.
        Assert.Equal((400, "积分不足"), (refused.GetProperty("code").GetInt32(), refused.GetProperty("message").GetString()));
        // The 8 points held plus the 10 granted make 18.
        Assert.Equal(18, await PointsAsync(user, grant: 10));
        Assert.Equal(200, (await PlayAsync(user, paid)).GetProperty("code").GetInt32());
        // 18 - 10 cost + 8 won = 16, so the cost is taken and the prize is still credited.
        Assert.Equal(16, await PointsAsync(user));
    }

    [Fact]
    public async Task Card_holder_games_are_refused_to_a_user_without_a_paid_card_of_their_roles()
    {
        var admin = factory.CreateClient();
        // Creates the equity card whose id becomes the game's only allowed role.
        var cardId = (await admin.PostAsJsonAsync("/api/shop/equity-card-admin/create-function-admin", new
        {
            siteCode = "site1", name = "游戏卡", code = "game-card", status = 1, getType = 1, validityType = 1, timeUnit = 2, validityCount = 1
        }).DataAsync()).GetProperty("id").GetGuid();
        // joinType 1 with the card in config roles limits play to holders of that card.
        var id = await CreateAsync(Game("members", joinType: 1, roles: [cardId]), "members");
        var user = Guid.NewGuid();
        var refused = await PlayAsync(user, id);
        Assert.Equal((400, "仅限持有权益卡的用户参与"), (refused.GetProperty("code").GetInt32(), refused.GetProperty("message").GetString()));

        // 新建的记录未支付仍不能参与，购卡经支付回调后可以
        await admin.PostAsJsonAsync("/api/shop/equity-card-records/create-equity-card-records-function", new { siteCode = "site1", userId = user, equityCardId = cardId }).DataAsync();
        Assert.Equal(400, (await PlayAsync(user, id)).GetProperty("code").GetInt32());
        await ApiClient.BuyCardAsync(factory.SignedIn(user), "site1", cardId);
        Assert.Equal(200, (await PlayAsync(user, id)).GetProperty("code").GetInt32());
    }
}
