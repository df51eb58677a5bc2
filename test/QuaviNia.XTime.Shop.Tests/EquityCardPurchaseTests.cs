/*
 * Drives the equity-card purchase flow over HTTP against the shop host from ShopHostFactory. Cards
 * are created through the admin endpoint, ordered by signed-in members and confirmed by pay
 * callbacks, then read back by members and admins. Each test works under its own site code, which
 * keeps per-site lookups and counts apart within the shared fixture. CreateCardAsync and
 * OrderAsync build the requests the tests share. Some tests also seed or read the database through
 * the factory, to check state the API does not return.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using MiniExcelLibs;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using Volo.Abp.Identity;
using static QuaviNia.XTime.Shop.Tests.ApiClient;

namespace QuaviNia.XTime.Shop.Tests;

public class EquityCardPurchaseTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    private const string Records = "/api/shop/equity-card-records";
    private const string Admin = "/api/shop/equity-card-record-admin";
    /// <summary>
    /// Additional-information JSON sent as a string inside the order config; the admin exports
    /// later expect its name, babyName and mobile fields back as separate columns.
    /// </summary>
    private const string Form = "{\"name\":\"李四\",\"cardNum\":\"110101199001011234\",\"mobile\":\"13900000000\",\"babyName\":\"小宝\"}";

    /// <summary>新建启用的年卡：价 99.9，赠 10 元红包与 100 积分</summary>
    private async Task<Guid> CreateCardAsync(string site, int status = 1) =>
        (await factory.CreateClient().PostAsJsonAsync("/api/shop/equity-card-admin/create-function-admin", new
        {
            siteCode = site, name = "年卡", code = "year-" + site, status, price = 99.9, getType = 1, validityType = 1, timeUnit = 2, validityCount = 1,
            config = new { gifts = new { presentRedEnvelopes = 10, presentPoints = 100 } }
        }).DataAsync()).GetProperty("id").GetGuid();

    /// <summary>
    /// Places a one-unit order on the wxapp channel with Form as the additional information;
    /// callers read the payment parameters from the inner data, whose appId is the new record's Id.
    /// </summary>
    private Task<HttpResponseMessage> OrderAsync(HttpClient client, string site, Guid cardId) =>
        client.PostAsJsonAsync($"{Records}/create-order-function",
            new { channelCode = "wxapp", siteCode = site, clientId = "openid-1", equityCardId = cardId, goodsCount = 1, config = new { additionalInformation = Form } });

    [Fact]
    public async Task Member_prices_buys_and_only_the_pay_callback_makes_the_card_active_with_its_points_once()
    {
        var user = Guid.NewGuid();
        var client = factory.SignedIn(user);
        var cardId = await CreateCardAsync("buy-site");
        // The member price comes out as 89.9, which is the card's 99.9 less its 10 red-envelope
        // gift.
        var price = await client.PostAsJsonAsync($"{Records}/equity-card-price-calculate-function", new { equityCardId = cardId }).DataAsync();
        Assert.Equal(89.9m, price.GetProperty("price").GetDecimal());
        // Overriding the gift to zero red envelopes removes that deduction, so the price stays at
        // the list 99.9.
        var noGift = await client.PostAsJsonAsync($"{Records}/equity-card-price-calculate-function", new { equityCardId = cardId, config = new { gifts = new { presentRedEnvelopes = 0 } } }).DataAsync();
        Assert.Equal(99.9m, noGift.GetProperty("price").GetDecimal());

        // The new order is unpaid, and its total is the member price written with two decimals,
        // 89.90.
        var pay = (await OrderAsync(client, "buy-site", cardId).DataAsync()).GetProperty("data");
        Assert.Equal(("UNPAID", "89.90"), (pay.GetProperty("txnState").GetString(), pay.GetProperty("totalAmount").GetString()));
        Assert.StartsWith("prepay_id=T", pay.GetProperty("package").GetString());
        // appId is parsed as a Guid because it is the Id of the created record, which is later
        // looked up in EquityCardRecords.
        var appId = Guid.Parse(pay.GetProperty("appId").GetString()!);
        // 只带记录Id、或实付金额不符的通知不做改动
        var forged = await factory.CreateClient().PostAsync($"{Records}/order-pay-callback-function?appId={appId}", null).BodyAsync();
        // Two callbacks are rejected. The one carrying only the record Id answers code FAIL, and
        // the CardCallback call with the extra argument 1 is refused with the paid-amount mismatch
        // message.
        Assert.Equal(("FAIL", "实付金额与订单应付金额不符"), (forged.GetProperty("code").GetString(), (await CardCallback(client, pay, 1).BodyAsync()).GetProperty("message").GetString()));
        // Neither rejected callback may produce a held card: the member's record list stays empty
        // and the latest-record lookup answers 404.
        Assert.Empty((await client.GetAsync($"{Records}/get-record-function?userId={user}").DataAsync()).EnumerateArray());
        Assert.Equal(404, (await client.GetAsync($"{Records}/get-latest-record-function?siteCode=buy-site").BodyAsync()).GetProperty("code").GetInt32());

        // Only the matching callback activates the record. Its PayTime is read straight from the
        // database to anchor the validity and repeat checks below.
        Assert.Equal("OK", (await CardCallback(client, pay).BodyAsync()).GetProperty("message").GetString());
        var paidAt = await factory.ReadDbAsync(async db => (await db.EquityCardRecords.FindAsync(appId))!.PayTime);
        // A repeated callback is answered as already handled instead of being applied a second
        // time.
        Assert.Equal("已处理", (await CardCallback(client, pay).BodyAsync()).GetProperty("message").GetString());

        var cards = await client.GetAsync($"{Records}/get-record-function?userId={user}").DataAsync();
        var card = Assert.Single(cards.EnumerateArray());
        // The card is valid for one year from payment, so its end equals PayTime.AddYears(1).
        Assert.Equal(("年卡", paidAt!.Value.AddYears(1)), (card.GetProperty("equityCardName").GetString(), card.GetProperty("validityEndTime").GetDateTime()));
        // The duplicate callback leaves PayTime unchanged, and the 100 gift points are credited
        // once, not twice.
        Assert.Equal(paidAt, await factory.ReadDbAsync(async db => (await db.EquityCardRecords.FindAsync(appId))!.PayTime));
        Assert.Equal(100, await factory.ReadDbAsync(db => db.GetUserPointsAsync(user, "buy-site")));
        // Filtering by the card's code finds the paid record, whose Id equals the appId from the
        // order.
        var latest = await client.GetAsync($"{Records}/get-latest-record-function?siteCode=buy-site&code=year-buy-site").DataAsync();
        Assert.Equal(appId, latest.GetProperty("id").GetGuid());
        // The card's sales counters show the one paid order at the paid 89.9, not at the list
        // price.
        var sold = await factory.CreateClient().PostAsync($"/api/shop/equity-card-admin/select-function-admin/{cardId}", null).DataAsync();
        Assert.Equal((1, 89.9m), (sold.GetProperty("totalPayCount").GetInt32(), sold.GetProperty("totalPayMoney").GetDecimal()));
    }

    [Fact]
    public async Task Orders_are_refused_without_sign_in_a_card_or_a_channel()
    {
        var cardId = await CreateCardAsync("no-site");
        var off = await CreateCardAsync("off-site", status: 0);
        // An unsigned client gets code 401 in the response body.
        Assert.Equal(401, (await OrderAsync(factory.CreateClient(), "no-site", cardId).BodyAsync()).GetProperty("code").GetInt32());
        // A disabled card (status 0) is reported to the buyer as not existing, with 404.
        var missing = await OrderAsync(factory.SignedIn(Guid.NewGuid()), "off-site", off).BodyAsync();
        Assert.Equal((404, "权益卡不存在"), (missing.GetProperty("code").GetInt32(), missing.GetProperty("message").GetString()));
        // Without channelCode the request fails validation with HTTP 400 itself, not with a code
        // in the body.
        var noChannel = await factory.SignedIn(Guid.NewGuid()).PostAsJsonAsync($"{Records}/create-order-function", new { siteCode = "no-site", clientId = "o", equityCardId = cardId });
        Assert.Equal(HttpStatusCode.BadRequest, noChannel.StatusCode);
    }

    [Fact]
    public async Task Records_are_created_read_and_updated_by_config_or_validity()
    {
        var user = Guid.NewGuid();
        var cardId = await CreateCardAsync("rec-site");
        // Creates a record directly, with a one-month validity from 2024-01-01 and a remark; the
        // response returns its recordId.
        var created = await factory.CreateClient().PostAsJsonAsync($"{Records}/create-equity-card-records-function", new
        {
            siteCode = "rec-site", userId = user, userName = "王五", equityCardId = cardId, validityStartTime = "2024-01-01", validityEndTime = "2024-02-01", remark = "补发"
        }).DataAsync();
        var id = created.GetProperty("recordId").GetGuid();
        var (client, other) = (factory.SignedIn(user), factory.SignedIn(Guid.NewGuid()));
        // 新建的记录未支付：还不是会员持有的卡
        Assert.Equal(404, (await client.GetAsync($"{Records}/get-latest-record-function?siteCode=rec-site&equityCardId={cardId}").BodyAsync()).GetProperty("code").GetInt32());
        // Both read routes must return the same card name and remark to the owner.
        foreach (var url in new[] { $"{Records}/get-by-id/{id}", $"{Records}/get-equity-card-record-function/{id}" })
        {
            var got = await client.GetAsync(url).DataAsync();
            Assert.Equal(("年卡", "补发"), (got.GetProperty("equityCardName").GetString(), got.GetProperty("remark").GetString()));
        }

        // 他人读不到、改不了这条记录，也查不了这位会员的卡
        Assert.Equal(404, (await other.GetAsync($"{Records}/get-by-id/{id}").BodyAsync()).GetProperty("code").GetInt32());
        Assert.Equal(403, (await other.GetAsync($"{Records}/get-record-function?userId={user}").BodyAsync()).GetProperty("code").GetInt32());
        // The update also tries to set 9999 gift points. Another user's attempt with it is
        // answered 404, like a missing record.
        var update = new { recordId = id, config = new { additionalInformation = "y", gifts = new { presentPoints = 9999 } }, updateType = 1 };
        Assert.Equal(404, (await other.PutAsJsonAsync($"{Records}/update-equity-card-records-function", update).BodyAsync()).GetProperty("code").GetInt32());
        // 会员只改得了自己所填的附加信息，赠礼不随之改变
        await client.PutAsJsonAsync($"{Records}/update-equity-card-records-function", update).DataAsync();
        var mine = (await client.GetAsync($"{Records}/get-by-id/{id}").DataAsync()).GetProperty("config");
        // After the owner's update only additionalInformation is stored, and gifts stays null.
        Assert.Equal(("y", JsonValueKind.Null), (mine.GetProperty("additionalInformation").GetString(), mine.GetProperty("gifts").ValueKind));
        // updateType 2 recomputes validity from the start date with the card's one-year term:
        // 2024-01-01 plus one year gives 2025-01-01, replacing the 2024-02-01 end. The config is
        // replaced as well.
        await client.PutAsJsonAsync($"{Admin}/update-admin-equity-card-records-function", new { recordId = id, config = new { additionalInformation = "x" }, updateType = 2 }).DataAsync();
        var record = await client.GetAsync($"{Records}/get-by-id/{id}").DataAsync();
        Assert.Equal((new DateTime(2025, 1, 1), "x"), (record.GetProperty("validityEndTime").GetDateTime(), record.GetProperty("config").GetProperty("additionalInformation").GetString()));
        // Updating an unknown record Id answers 404.
        var absent = await client.PutAsJsonAsync($"{Records}/update-equity-card-records-function", new { recordId = Guid.NewGuid(), config = new { }, updateType = 1 }).BodyAsync();
        Assert.Equal(404, absent.GetProperty("code").GetInt32());
    }

    [Fact]
    public async Task Admin_pages_filters_reads_and_exports_the_records()
    {
        var (buyer, inviter) = (Guid.NewGuid(), Guid.NewGuid());
        // Seeds an inviter user with a display name and a layer-1 distribution link from the buyer
        // to that user, so admin queries can resolve the buyer's inviter by name.
        await factory.WithDbAsync(db =>
        {
            db.Users.Add(new IdentityUser { Id = inviter, UserName = "inviter", Name = "赵六" });
            db.EquityCardDistributionUserRelationships.Add(new EquityCardDistributionUserRelationship { Id = Guid.NewGuid(), SiteCode = "adm-site", UserId = buyer, InviterId = inviter, Layer = 1 });
            return Task.CompletedTask;
        });
        var cardId = await CreateCardAsync("adm-site");
        // Places two unpaid orders on one card: the buyer's, which has an inviter, and another
        // user's, which has none. The filters below must leave only the first.
        var appId = (await OrderAsync(factory.SignedIn(buyer, "buyer"), "adm-site", cardId).DataAsync()).GetProperty("data").GetProperty("appId").GetString();
        await OrderAsync(factory.SignedIn(Guid.NewGuid(), "other"), "adm-site", cardId).DataAsync();

        var admin = factory.CreateClient();
        var today = DateTime.Today.ToString("yyyy-MM-dd");
        // Applies every filter at once: keyword on the inviter's name, sourceId as the inviter,
        // the card, and today as both range ends.
        var query = $"siteCode=adm-site&keyword=赵六&sourceId={inviter}&equityCardId={cardId}&startDate={today}&endDate={today}";
        var page = await admin.GetAsync($"{Admin}/get-page-function-admin?{query}").DataAsync();
        var row = Assert.Single(page.GetProperty("items").EnumerateArray());
        // The row's mobile differs from the Form's 13900000000; the list export below carries both
        // values in separate columns.
        Assert.Equal(("赵六", "未支付", 89.9m, "13800000000"), (row.GetProperty("inviterName").GetString(), row.GetProperty("statusName").GetString(),
            row.GetProperty("money").GetDecimal(), row.GetProperty("mobile").GetString()));
        // A date range with no orders gives a total of zero.
        Assert.Equal(0, (await admin.GetAsync($"{Admin}/get-page-function-admin?siteCode=adm-site&startDate=2000-01-01&endDate=2000-01-02").DataAsync()).GetProperty("totalCount").GetInt32());
        var detail = await admin.GetAsync($"{Admin}/get-equity-card-record-function/{appId}").DataAsync();
        Assert.Equal(("赵六", "buyer"), (detail.GetProperty("inviter").GetString(), detail.GetProperty("userName").GetString()));

        // Posts the keyword filter and parses the returned workbook stream with MiniExcel, using
        // the header row as keys. Single asserts that the keyword leaves exactly one row.
        async Task<IDictionary<string, object>> ExportAsync(string method) => (await (await admin.PostAsJsonAsync($"{Admin}/{method}",
            new { siteCode = "adm-site", keyword = "赵六" })).Content.ReadAsStreamAsync()).Query(useHeaderRow: true).Cast<IDictionary<string, object>>().Single();
        var info = await ExportAsync("equity-card-record-export-function");
        // The info export spreads the Form JSON into columns next to the user name.
        Assert.Equal(("李四", "小宝", "buyer"), (info["name"], info["babyName"], info["UserName"]));
        var list = await ExportAsync("equity-card-record-export-list-function");
        // Header keys are case-sensitive: lowercase mobile holds the Form's number and Mobile
        // holds the row's other mobile.
        Assert.Equal(("年卡", "未支付", "13900000000", "13800000000"), (list["EquityCardName"], list["StatusName"], list["mobile"], list["Mobile"]));
    }
}
