using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Volo.Abp.Users;

namespace QuaviNia.XTime.Shop.Tests;

/// <summary>
/// 测试用的调用辅助：读出 ResponseData 的 data，以签入替身的请求头登录的客户端，及订单支付
/// </summary>
public static class ApiClient
{
    public static async Task<JsonElement> DataAsync(this Task<HttpResponseMessage> request)
    {
        var response = await request;
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        var body = await response.Content.ReadFromJsonAsync<JsonElement>();
        Assert.Equal(200, body.GetProperty("code").GetInt32());
        return body.GetProperty("data");
    }

    /// <summary>
    /// 返回 ResponseData 整体（用于断言失败的 code 与 message）
    /// </summary>
    public static async Task<JsonElement> BodyAsync(this Task<HttpResponseMessage> request) =>
        await (await request).Content.ReadFromJsonAsync<JsonElement>();

    public static HttpClient SignedIn(this ShopHostFactory factory, Guid userId, string name = "zhangsan", string phone = "13800000000")
    {
        var client = factory.CreateClient();
        client.DefaultRequestHeaders.Add(HeaderCurrentUser.IdHeader, userId.ToString());
        client.DefaultRequestHeaders.Add(HeaderCurrentUser.NameHeader, name);
        client.DefaultRequestHeaders.Add(HeaderCurrentUser.PhoneHeader, phone);
        return client;
    }

    private const string Orders = "/api/shop/shop-orders";

    // 支付（见 README「支付」）：子订单合为总订单（答总订单Id）、发起宝付支付（仍未支付）、网关回调记为已支付
    public static async Task<Guid> TotalAsync(HttpClient client, string channel, params Guid[] orders) =>
        (await client.PostAsJsonAsync($"{Orders}/create-total-order-pay-function", new { siteCode = "site1", channelCode = channel, orderIds = orders }).DataAsync())
        .GetProperty("totalOrderId").GetGuid();

    public static Task<HttpResponseMessage> Pay(HttpClient client, Guid total, int payMethod) =>
        client.PostAsJsonAsync($"{Orders}/shop-order-pay-function", new { totalOrderRequestDto = new { siteCode = "site1", clientId = "openid-1", totalOrderId = total }, payMethod });

    public static Task<HttpResponseMessage> Callback(HttpClient client, JsonElement pay, int succAmt, string tradeNo = "") =>
        client.PostAsJsonAsync($"{Orders}/order-pay-callback-bao-fu-function", new
        {
            tradeNo = tradeNo == "" ? pay.GetProperty("tradeNo").GetString() : tradeNo, outTradeNo = pay.GetProperty("totalOrderNo").GetString(), txnState = "SUCCESS", succAmt
        });
}
