using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Volo.Abp.Users;

namespace QuaviNia.XTime.Shop.Tests;

/// <summary>
/// 测试用的调用辅助：读出 ResponseData 的 data，及以签入替身的请求头登录的客户端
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
}
