/*
 * Drives the account-opening admin API end to end over HTTP. It opens an account, pages it back,
 * queries and modifies it, and posts the open notification that moves it on. OpenAsync is the
 * shared first step: it returns both the new internal id and the listing row, and that row's
 * transSerialNo is the number that notify and query echo. Refusal cases read the body's code
 * field, or the HTTP status for malformed input.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace QuaviNia.XTime.Shop.Tests;

public class BfAccountAdminTests(ShopHostFactory factory) : IClassFixture<ShopHostFactory>
{
    private const string Api = "/api/shop/bf-account-admin";

    /// <summary>
    /// Only memberId and loginNo vary, so the page-filter test can give two accounts distinct login
    /// numbers while both keep terminal T100.
    /// </summary>
    private static object Account(string memberId, string loginNo = "13900000000") => new
    {
        memberId, accType = 2, terminalId = "T100", loginNo, email = "a@b.cn", customerName = "某某科技有限公司",
        certificateNo = "91310000X", corporateName = "张三", corporateCertId = "310101199001010011", industryId = "I01",
        cardNo = "6222000011112222", bankName = "ICBC", depositBankProvince = "310000", depositBankCity = "310100", depositBankName = "工行上海分行"
    };

    private async Task<(Guid Id, JsonElement Row)> OpenAsync(HttpClient client, string memberId, string loginNo = "13900000000")
    {
        // The open response carries the internal register id as a Guid. The row is then found by
        // that id among the member's page items, and Single fails the test if it appears zero or
        // several times.
        var id = (await client.PostAsJsonAsync($"{Api}/open", Account(memberId, loginNo)).DataAsync()).GetProperty("registerId").GetGuid();
        var page = await client.GetAsync($"{Api}/get-page?memberId={memberId}").DataAsync();
        return (id, page.GetProperty("items").EnumerateArray().Single(r => r.GetProperty("id").GetGuid() == id));
    }

    [Fact]
    public async Task Opened_account_stays_pending_until_the_open_notify_marks_it_opened()
    {
        var client = factory.CreateClient();
        var (id, row) = await OpenAsync(client, "M001");
        Assert.Equal("PENDING", row.GetProperty("state").GetString());
        // transSerialNo is the outward register number: query echoes it back as registerId, and
        // open-notify is keyed by it rather than by the internal Guid.
        var registerNo = row.GetProperty("transSerialNo").GetString();

        var query = await client.PostAsync($"{Api}/query?registerId={id}", null).DataAsync();
        Assert.Equal("PENDING", query.GetProperty("state").GetString());
        Assert.Equal(registerNo, query.GetProperty("registerId").GetString());

        (await client.PostAsync($"{Api}/open-notify?registerId={registerNo}", null)).EnsureSuccessStatusCode();
        // After the notify, query reports SUCCESS and keeps the contract number that the listing
        // row showed at opening.
        query = await client.PostAsync($"{Api}/query?registerId={id}", null).DataAsync();
        Assert.Equal("SUCCESS", query.GetProperty("state").GetString());
        Assert.Equal(row.GetProperty("contractNo").GetString(), query.GetProperty("contractNo").GetString());
        var page = await client.GetAsync($"{Api}/get-page?memberId=M001").DataAsync();
        Assert.Equal("SUCCESS", page.GetProperty("items")[0].GetProperty("state").GetString());
    }

    [Fact]
    public async Task Modify_goes_to_the_gateway_and_answers_processing()
    {
        var client = factory.CreateClient();
        var (id, row) = await OpenAsync(client, "M002");

        var modify = await client.PostAsJsonAsync($"{Api}/modify", new
        {
            registerId = id, cardNo = "6222000033334444", bankName = "CMB", depositBankProvince = "310000", depositBankCity = "310100", depositBankName = "招行上海分行"
        }).DataAsync();
        // Modify gives no final result: it answers PROCESSING and keeps the existing contract
        // number.
        Assert.Equal("PROCESSING", modify.GetProperty("state").GetString());
        Assert.Equal(row.GetProperty("contractNo").GetString(), modify.GetProperty("contractNo").GetString());
    }

    [Fact]
    public async Task Page_filters_by_member_terminal_and_login()
    {
        var client = factory.CreateClient();
        await OpenAsync(client, "P-A", "18800000001");
        await OpenAsync(client, "P-B", "18800000002");

        // memberId P- matches both accounts and both share terminal T100, so only the login number
        // narrows the result to P-B, giving a total of 1.
        var page = await client.GetAsync($"{Api}/get-page?memberId=P-&terminalId=T100&loginNo=18800000002").DataAsync();
        Assert.Equal(1, page.GetProperty("totalCount").GetInt32());
        Assert.Equal("P-B", page.GetProperty("items")[0].GetProperty("memberId").GetString());
    }

    [Fact]
    public async Task Refusals_and_unknown_ids_change_nothing()
    {
        var client = factory.CreateClient();
        await OpenAsync(client, "M003");

        // A second open for the same memberId is refused in the body with code 400 and the
        // duplicate-member message.
        var again = await client.PostAsJsonAsync($"{Api}/open", Account("M003")).BodyAsync();
        Assert.Equal(400, again.GetProperty("code").GetInt32());
        Assert.Equal("会员编号已存在", again.GetProperty("message").GetString());
        // An open carrying only memberId fails at the HTTP level with status 400 rather than
        // through a body code.
        var empty = await client.PostAsJsonAsync($"{Api}/open", new { memberId = "M004" });
        Assert.Equal(HttpStatusCode.BadRequest, empty.StatusCode);

        // An unknown register number in the notify is expected to change nothing: the listing
        // still holds one account, in PENDING.
        await client.PostAsync($"{Api}/open-notify?registerId=R-unknown", null);
        var page = await client.GetAsync($"{Api}/get-page").DataAsync();
        Assert.Equal(1, page.GetProperty("totalCount").GetInt32());
        Assert.Equal("PENDING", page.GetProperty("items")[0].GetProperty("state").GetString());

        Assert.Equal(404, (await client.PostAsync($"{Api}/query?registerId={Guid.NewGuid()}", null).BodyAsync()).GetProperty("code").GetInt32());
        var modify = await client.PostAsJsonAsync($"{Api}/modify", new
        {
            registerId = Guid.NewGuid(), cardNo = "1", bankName = "CMB", depositBankProvince = "1", depositBankCity = "1", depositBankName = "1"
        }).BodyAsync();
        Assert.Equal(404, modify.GetProperty("code").GetInt32());
    }
}
