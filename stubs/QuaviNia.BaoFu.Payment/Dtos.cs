// 宝付支付 SDK（QuaviNia.BaoFu.Payment）替身（stand-in）：厂商的 SDK 不在此处的 NuGet 源中，
// 这里只写出合同层引用到的数据类型；与宝付网关的真实交互不在此重建。
namespace QuaviNia.BaoFu.Payment.Dtos;

/// <summary>
/// 开户查询结果
/// </summary>
public class CreateAccountQueryResponseDto
{
    /// <summary>
    /// 开户申请号
    /// </summary>
    public string? RegisterId { get; set; }

    /// <summary>
    /// 开户状态
    /// </summary>
    public string? State { get; set; }

    /// <summary>
    /// 宝付账户号
    /// </summary>
    public string? ContractNo { get; set; }

    /// <summary>
    /// 失败原因
    /// </summary>
    public string? ErrorMessage { get; set; }
}

/// <summary>
/// 账户信息修改结果
/// </summary>
public class AccountModifyResponseDto
{
    /// <summary>
    /// 宝付账户号
    /// </summary>
    public string? ContractNo { get; set; }

    /// <summary>
    /// 修改状态
    /// </summary>
    public string? State { get; set; }

    /// <summary>
    /// 失败原因
    /// </summary>
    public string? ErrorMessage { get; set; }
}

/// <summary>
/// 实时分账退款申请
/// </summary>
public class RealTimeIndependentAccountRefundApplyRequestDto
{
    /// <summary>
    /// 原支付交易号
    /// </summary>
    public string? OriginalTradeNo { get; set; }

    /// <summary>
    /// 退款交易号
    /// </summary>
    public string? RefundTradeNo { get; set; }

    /// <summary>
    /// 退款金额
    /// </summary>
    public decimal RefundAmount { get; set; }

    /// <summary>
    /// 退款原因
    /// </summary>
    public string? RefundReason { get; set; }
}

/// <summary>
/// 统一下单
/// </summary>
public class UnifiedOrderCreateRequestDto
{
    /// <summary>
    /// 商户订单号
    /// </summary>
    public string? OutTradeNo { get; set; }

    /// <summary>
    /// 订单金额
    /// </summary>
    public decimal TotalAmount { get; set; }

    /// <summary>
    /// 商品描述
    /// </summary>
    public string? Subject { get; set; }

    /// <summary>
    /// 支付结果通知地址
    /// </summary>
    public string? NotifyUrl { get; set; }

    /// <summary>
    /// 付款用户标识（如 openid）
    /// </summary>
    public string? PayerId { get; set; }
}
