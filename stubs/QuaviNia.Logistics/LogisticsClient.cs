// 物流轨迹查询服务的替身（stand-in）：替代按运单号、快递公司编码（顺丰、中通另加手机号）查询物流轨迹的 HTTP 调用。
// 不向 BaseUrl 发送任何请求：在进程内作答，记下每次被问的内容，答复该服务的 JSON 正文：
// 运单即被问到的快递公司与单号，状态 1（已揽件），没有轨迹；不编造任何信息。
using System.Collections.Concurrent;
using System.Text.Json;

namespace QuaviNia.Logistics;

/// <summary>物流查询设置（appsettings.json 的 Logistics 节）</summary>
public class LogisticsOptions
{
    /// <summary>查询服务地址</summary>
    public string? BaseUrl { get; set; }
}

/// <summary>物流轨迹查询客户端（替身）</summary>
public class LogisticsClient(LogisticsOptions options)
{
    public LogisticsOptions Options { get; } = options;

    /// <summary>收到的查询（按先后）</summary>
    public ConcurrentQueue<(string Number, string? Type, string? Mobile)> Requests { get; } = new();

    /// <summary>查询运单轨迹，答复 JSON 正文</summary>
    public Task<string> QueryAsync(string number, string? type, string? mobile)
    {
        Requests.Enqueue((number, type, mobile));
        var info = new { cpCode = type, mailNo = number, logisticsStatus = "1", logisticsStatusDesc = "已揽件", logisticsTraceDetailList = Array.Empty<object>() };
        return Task.FromResult(JsonSerializer.Serialize(new { msg = "ok", success = true, code = 200, data = new { orderNo = number, info = new[] { info } } }));
    }
}
