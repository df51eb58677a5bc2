// 宝付网关客户端替身（stand-in）：替代厂商 SDK 对宝付网关（聚合支付、分账退款、企业开户）的 HTTP 调用。
// 不向 BaseUrl 发送任何请求：在进程内作答，记下每次被问的内容，交易号、开户申请号由自己生成；
// 开户总是待开户（PENDING），下单总是未支付（UNPAID），修改与退款总是处理中（PROCESSING）。
// 开户成功、支付成功、退款成功只由项目自己的回调接口写入。
using System.Collections.Concurrent;
using QuaviNia.BaoFu.Payment.Dtos;

namespace QuaviNia.BaoFu.Payment;

/// <summary>宝付网关设置（appsettings.json 的 BaoFu 节）</summary>
public class BaoFuPaymentOptions
{
    /// <summary>网关地址</summary>
    public string? BaseUrl { get; set; }
}

/// <summary>宝付网关返回的状态</summary>
public static class BaoFuState
{
    public const string Pending = "PENDING";
    public const string Processing = "PROCESSING";
    public const string Unpaid = "UNPAID";
    public const string Success = "SUCCESS";
}

/// <summary>宝付网关客户端（替身）</summary>
public class BaoFuPaymentClient(BaoFuPaymentOptions options)
{
    public BaoFuPaymentOptions Options { get; } = options;

    /// <summary>收到的请求（按先后）</summary>
    public ConcurrentQueue<object> Requests { get; } = new();

    /// <summary>开户（企业）</summary>
    public Task<CreateAccountResponseDto> CreateAccountAsync(CreateAccountRequestDto request) =>
        Answer(request, new CreateAccountResponseDto { RegisterId = NewNo("R"), ContractNo = NewNo("C"), State = BaoFuState.Pending });

    /// <summary>开户查询（企业）</summary>
    public Task<CreateAccountQueryResponseDto> CreateAccountQueryAsync(string registerId) =>
        Answer(registerId, new CreateAccountQueryResponseDto { RegisterId = registerId, State = BaoFuState.Pending });

    /// <summary>账户信息修改（企业）</summary>
    public Task<AccountModifyResponseDto> AccountModifyAsync(AccountModifyRequestDto request) =>
        Answer(request, new AccountModifyResponseDto { ContractNo = request.ContractNo, State = BaoFuState.Processing });

    /// <summary>统一下单：答交易号与小程序支付参数</summary>
    public Task<UnifiedOrderCreateResponseDto> UnifiedOrderCreateAsync(UnifiedOrderCreateRequestDto request)
    {
        var tradeNo = NewNo("T");
        return Answer(request, new UnifiedOrderCreateResponseDto
        {
            TradeNo = tradeNo, OutTradeNo = request.OutTradeNo, TotalAmount = request.TotalAmount, TxnState = BaoFuState.Unpaid,
            ChlRetParam = new ChlRetParamDto
            {
                TimeStamp = DateTimeOffset.Now.ToUnixTimeSeconds().ToString(), NonceStr = Guid.NewGuid().ToString("N"),
                Package = $"prepay_id={tradeNo}", SignType = "RSA", PaySign = Guid.NewGuid().ToString("N")
            }
        });
    }

    /// <summary>实时分账退款申请</summary>
    public Task<RealTimeIndependentAccountRefundApplyResponseDto> RealTimeIndependentAccountRefundApplyAsync(RealTimeIndependentAccountRefundApplyRequestDto request) =>
        Answer(request, new RealTimeIndependentAccountRefundApplyResponseDto
        {
            TradeNo = NewNo("F"), RefundTradeNo = request.RefundTradeNo, RefundAmount = request.RefundAmount, State = BaoFuState.Processing
        });

    private Task<T> Answer<T>(object request, T answer)
    {
        Requests.Enqueue(request);
        return Task.FromResult(answer);
    }

    private static string NewNo(string prefix) => $"{prefix}{DateTime.Now:yyyyMMddHHmmss}{Random.Shared.Next(100000, 1000000)}";
}
