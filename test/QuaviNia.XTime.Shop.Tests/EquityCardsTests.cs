/*
 * Tests equity cards and redemption codes over HTTP. Admins create, page, edit, switch and delete
 * cards, members page and read enabled ones, and exchange registrations issue codes that a
 * signed-in member redeems into a card record. CreateCardAsync and AddExchangeAsync build the
 * shared state, and RedeemAsync posts a code for the fixed mobile that AddExchangeAsync registers.
 * Redemptions feed the card's sales counters and the exchange export, which the tests check. The
 * static Inviter and EquityId are shared by every test in the class.
 */
using System.Net.Http.Json;
using MiniExcelLibs;

namespace QuaviNia.XTime.Shop.Tests;

public class EquityCardsTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    private const string Admin = "/api/shop/equity-card-admin";
    private const string Cards = "/api/shop/equity-cards";
    private const string ExchangeAdmin = "/api/shop/equity-card-exchange-admin";
    private const string Redeem = "/api/shop/equity-card-exchange/equity-card-exchange-function";
    private static readonly Guid Inviter = Guid.NewGuid();
    private static readonly Guid EquityId = Guid.NewGuid();

    /// <summary>新建一张权益卡（默认启用、领取起一年有效；给 fixedEnd 时为固定时间到该日），返回其 Id</summary>
    private async Task<Guid> CreateCardAsync(string site, string name, int status = 1, string? fixedEnd = null)
    {
        // Stock -1 means unlimited. The validity dates matter for the fixed-time type: a fixedEnd
        // of 2020-12-31 makes a card whose codes are refused as expired.
        var data = await factory.CreateClient().PostAsJsonAsync($"{Admin}/create-function-admin", new
        {
            siteCode = site, name, code = "card-" + name, status, ico = "a.png", price = 99.9, getType = 1, equityIds = new[] { EquityId }, stock = -1,
            validityType = fixedEnd == null ? 1 : 0, timeUnit = 2, validityCount = 1, validityStartTime = "2020-01-01", validityEndTime = fixedEnd ?? "2020-01-01"
        }).DataAsync();
        return data.GetProperty("id").GetGuid();
    }

    /// <summary>为 13800000000 登记一次兑换，返回兑换 Id 与兑换码</summary>
    private async Task<(Guid Id, string Code)> AddExchangeAsync(string site, Guid cardId, string? buyDate = null)
    {
        var client = factory.CreateClient();
        // buyDate is optional. The redemption test passes today's date and then expects the
        // validity to end one year later.
        await client.PostAsJsonAsync($"{ExchangeAdmin}/add-equity-card-exchange-function",
            new { siteCode = site, userName = "张三", mobile = "13800000000", equityCardId = cardId, inviterId = Inviter, buyDate, payAmount = 99.9 }).DataAsync();
        // Takes the first item on the site's page. Tests that register twice on one site depend on
        // this being the newest registration, since they expect distinct codes and the expired
        // card's code from the second call.
        var item = (await client.GetAsync($"{ExchangeAdmin}/get-equity-card-exchange-page-function?siteCode={site}").DataAsync()).GetProperty("items")[0];
        return (item.GetProperty("id").GetGuid(), item.GetProperty("code").GetString()!);
    }

    /// <summary>
    /// Sends the code together with the mobile it was registered for.
    /// </summary>
    private Task<HttpResponseMessage> RedeemAsync(HttpClient client, Guid cardId, string code) =>
        client.PostAsJsonAsync(Redeem, new { equityCardId = cardId, mobile = "13800000000", verificationCode = code });

    [Fact]
    public async Task Equity_card_is_created_paged_edited_switched_read_and_deleted()
    {
        var client = factory.CreateClient();
        var id = await CreateCardAsync("a-site", "黄金卡");
        await CreateCardAsync("a-site", "白银卡", status: 0);

        // The keyword selects a single card by name, and the disabled card is found with status=0.
        var page = await client.GetAsync($"{Admin}/get-page-function-admin?siteCode=a-site&keyword=黄金").DataAsync();
        Assert.Equal((1, -1), (page.GetProperty("totalCount").GetInt32(), page.GetProperty("items")[0].GetProperty("stock").GetInt32())); // 库存 -1 为无限制
        Assert.Equal(1, (await client.GetAsync($"{Admin}/get-page-function-admin?siteCode=a-site&status=0").DataAsync()).GetProperty("totalCount").GetInt32());

        // The update replaces the name, code, price and config and clears equityIds; the status is
        // switched through a separate endpoint.
        await client.PutAsJsonAsync($"{Admin}/update-function-admin/{id}",
            new { name = "钻石卡", code = "diamond", price = 199, config = new { rights = new { shoppingDiscount = 0.8 } }, equityIds = Array.Empty<Guid>() }).DataAsync();
        await client.PutAsJsonAsync($"{Admin}/update-equity-card-status-function-admin", new { equityCardsId = id, status = 0 }).DataAsync();
        var card = await client.PostAsync($"{Admin}/select-function-admin/{id}", null).DataAsync();
        Assert.Equal(("钻石卡", "a-site", 0, 199m), (card.GetProperty("name").GetString(), card.GetProperty("siteCode").GetString(), card.GetProperty("status").GetInt32(), card.GetProperty("price").GetDecimal()));
        // The discount is compared as a double to three decimal places.
        Assert.Equal(0.8, card.GetProperty("config").GetProperty("rights").GetProperty("shoppingDiscount").GetDouble(), 3);
        Assert.Empty(card.GetProperty("equityIds").EnumerateArray());

        // Deletion takes the Id as a query parameter; a later select answers 404.
        await client.DeleteAsync($"{Admin}/delete-function-admin?equityCardId={id}").DataAsync();
        Assert.Equal(404, (await client.PostAsync($"{Admin}/select-function-admin/{id}", null).BodyAsync()).GetProperty("code").GetInt32());
    }

    [Fact]
    public async Task Editing_a_card_keeps_its_sales_counters_and_the_code_it_does_not_give()
    {
        var client = factory.CreateClient();
        var cardId = await CreateCardAsync("k-site", "次卡");
        // One redemption records a sale of 99.9, the exchange's payAmount, before the card is
        // edited.
        await RedeemAsync(factory.SignedIn(Guid.NewGuid()), cardId, (await AddExchangeAsync("k-site", cardId)).Code).DataAsync();
        // The edit leaves out the code.
        await client.PutAsJsonAsync($"{Admin}/update-function-admin/{cardId}", new { name = "新次卡", price = 88, equityIds = Array.Empty<Guid>() }).DataAsync();
        var card = await client.PostAsync($"{Admin}/select-function-admin/{cardId}", null).DataAsync();
        // The name and price change, the code stays card-次卡 as created, and the counters keep the
        // one 99.9 sale.
        Assert.Equal(("新次卡", "card-次卡", 88m, 1, 99.9m), (card.GetProperty("name").GetString(), card.GetProperty("code").GetString(), card.GetProperty("price").GetDecimal(),
            card.GetProperty("totalPayCount").GetInt32(), card.GetProperty("totalPayMoney").GetDecimal()));
    }

    [Fact]
    public async Task Members_page_and_read_only_enabled_cards()
    {
        var client = factory.CreateClient();
        var on = await CreateCardAsync("m-site", "会员卡");
        var off = await CreateCardAsync("m-site", "停用卡", status: 0);

        // Both paging routes must return only the enabled card, carrying the shared EquityId.
        foreach (var method in new[] { "get-page-function", "get-page-function-async-test" })
        {
            var page = await client.GetAsync($"{Cards}/{method}?siteCode=m-site").DataAsync();
            Assert.Equal(1, page.GetProperty("totalCount").GetInt32());
            Assert.Equal([EquityId], page.GetProperty("items")[0].GetProperty("equityIds").EnumerateArray().Select(e => e.GetGuid()));
        }

        // Inviter and code are passed as query values; the select-async-test route takes
        // inviterCode instead.
        var card = await client.PostAsync($"{Cards}/select/{on}?inviter={Inviter}&code=openid-1", null).DataAsync();
        Assert.Equal(("会员卡", "a.png"), (card.GetProperty("name").GetString(), card.GetProperty("ico").GetString()));
        Assert.Equal(on, (await client.PostAsync($"{Cards}/select-async-test/{on}?inviterCode=openid-0&code=openid-1", null).DataAsync()).GetProperty("id").GetGuid());
        // To members, a disabled card reads as not existing.
        var missing = await client.PostAsync($"{Cards}/select-function/{off}?code=openid-1", null).BodyAsync();
        Assert.Equal((404, "权益卡不存在"), (missing.GetProperty("code").GetInt32(), missing.GetProperty("message").GetString()));
    }

    [Fact]
    public async Task Exchange_is_registered_with_a_unique_code_edited_read_and_deleted()
    {
        var client = factory.CreateClient();
        var cardId = await CreateCardAsync("x-site", "兑换卡");
        var first = await AddExchangeAsync("x-site", cardId);
        var second = await AddExchangeAsync("x-site", cardId);
        // Each registration gets its own code.
        Assert.NotEqual(first.Code, second.Code);

        await client.PutAsJsonAsync($"{ExchangeAdmin}/update-equity-card-exchange-function/{first.Id}",
            new { userName = "李四", mobile = "13900000000", equityCardId = cardId, inviterId = Inviter, payAmount = 50 }).DataAsync();
        // Both registrations are still unredeemed, so the keyword on the edited user name is what
        // narrows the page to one.
        var page = await client.GetAsync($"{ExchangeAdmin}/get-equity-card-exchange-page-function?siteCode=x-site&keyword=李四&status=NotExchanged").DataAsync();
        Assert.Equal(1, page.GetProperty("totalCount").GetInt32());
        var info = await client.GetAsync($"{ExchangeAdmin}/get-equity-card-exchange-info-function/{first.Id}").DataAsync();
        Assert.Equal(("13900000000", "兑换卡", first.Code, 50m), (info.GetProperty("mobile").GetString(), info.GetProperty("equityCardName").GetString(),
            info.GetProperty("code").GetString(), info.GetProperty("payAmount").GetDecimal()));

        // After deletion the info read answers 404.
        await client.DeleteAsync($"{ExchangeAdmin}/delete-equity-card-exchange-function/{first.Id}").DataAsync();
        Assert.Equal(404, (await client.GetAsync($"{ExchangeAdmin}/get-equity-card-exchange-info-function/{first.Id}").BodyAsync()).GetProperty("code").GetInt32());
    }

    [Fact]
    public async Task Redeeming_a_code_gives_the_user_the_card_and_the_export_shows_it_used()
    {
        var userId = Guid.NewGuid();
        var member = factory.SignedIn(userId);
        var cardId = await CreateCardAsync("r-site", "年卡");
        var (_, code) = await AddExchangeAsync("r-site", cardId, DateTime.Now.Date.ToString("yyyy-MM-dd"));

        var recordId = (await RedeemAsync(member, cardId, code).DataAsync()).GetProperty("recordId").GetGuid();

        // The member's card read includes lastRecord, which is the record just made by redemption.
        var record = (await member.PostAsync($"{Cards}/select-function/{cardId}", null).DataAsync()).GetProperty("lastRecord");
        Assert.Equal((recordId, userId, "年卡"), (record.GetProperty("id").GetGuid(), record.GetProperty("userId").GetGuid(), record.GetProperty("equityCardName").GetString()));
        // The record's validity end is asserted as today's date plus one year.
        Assert.Equal(DateTime.Now.Date.AddYears(1), record.GetProperty("validityEndTime").GetDateTime());
        // The export is a workbook parsed with MiniExcel; its single row shows the code as
        // redeemed.
        var response = await factory.CreateClient().PostAsync($"{ExchangeAdmin}/equity-card-exchange-export-function?siteCode=r-site", null);
        var row = (await response.Content.ReadAsStreamAsync()).Query(useHeaderRow: true).Cast<IDictionary<string, object>>().Single();
        Assert.Equal((code, "已兑换", "年卡"), (row["Code"], row["Status"], row["EquityCardName"]));
        // Redemption counts as one sale at the registered 99.9.
        var card = await factory.CreateClient().PostAsync($"{Admin}/select-function-admin/{cardId}", null).DataAsync();
        Assert.Equal((1, 99.9m), (card.GetProperty("totalPayCount").GetInt32(), card.GetProperty("totalPayMoney").GetDecimal()));
    }

    [Fact]
    public async Task Redeeming_refuses_an_anonymous_caller_and_an_unknown_used_or_expired_code()
    {
        var member = factory.SignedIn(Guid.NewGuid());
        var cardId = await CreateCardAsync("e-site", "年卡");
        var (_, code) = await AddExchangeAsync("e-site", cardId);
        // A fixed-time card that ended on 2020-12-31, so its codes are expired.
        var expiredCard = await CreateCardAsync("e-site", "过期卡", fixedEnd: "2020-12-31");
        var (_, expired) = await AddExchangeAsync("e-site", expiredCard);

        async Task Refused(HttpClient client, Guid card, string c, int status, string message)
        {
            var body = await RedeemAsync(client, card, c).BodyAsync();
            Assert.Equal((status, message), (body.GetProperty("code").GetInt32(), body.GetProperty("message").GetString()));
        }

        // The anonymous attempt does not use up the code, which is redeemed successfully later in
        // this test.
        await Refused(factory.CreateClient(), cardId, code, 401, "请先登录");
        await Refused(member, cardId, "NOSUCHCODE", 404, "兑换码不存在");
        await Refused(member, expiredCard, expired, 400, "兑换码已过期");
        // The first redemption succeeds, and a second use of the same code is refused.
        await RedeemAsync(member, cardId, code).DataAsync();
        await Refused(member, cardId, code, 400, "兑换码已使用");
    }
}
