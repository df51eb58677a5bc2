// 宝付支付 SDK（QuaviNia.BaoFu.Payment）替身（stand-in）：厂商的 SDK 不在此处的 NuGet 源中，
// 这里只写出合同层与网关客户端替身（BaoFuPaymentClient.cs，替代对宝付网关的真实调用）用到的数据类型。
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

    /// <summary>
    /// 退款结果通知地址
    /// </summary>
    public string? NotifyUrl { get; set; }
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

/// <summary>开户申请（企业）</summary>
public class CreateAccountRequestDto
{
    /// <summary>会员编号</summary>
    public string? MemberId { get; set; }

    /// <summary>账户体系</summary>
    public int AccType { get; set; }

    /// <summary>终端号</summary>
    public string? TerminalId { get; set; }

    /// <summary>登录号</summary>
    public string? LoginNo { get; set; }

    /// <summary>客户名称</summary>
    public string? CustomerName { get; set; }

    /// <summary>证件号</summary>
    public string? CertificateNo { get; set; }

    /// <summary>银行账户号</summary>
    public string? CardNo { get; set; }

    /// <summary>开户结果通知地址</summary>
    public string? NotifyUrl { get; set; }
}

/// <summary>开户申请结果</summary>
public class CreateAccountResponseDto
{
    /// <summary>开户申请号</summary>
    public string? RegisterId { get; set; }

    /// <summary>宝付账户号</summary>
    public string? ContractNo { get; set; }

    /// <summary>开户状态</summary>
    public string? State { get; set; }
}

/// <summary>账户信息修改（企业）</summary>
public class AccountModifyRequestDto
{
    /// <summary>宝付账户号</summary>
    public string? ContractNo { get; set; }

    /// <summary>银行账户号</summary>
    public string? CardNo { get; set; }

    /// <summary>银行卡开户行编号</summary>
    public string? BankName { get; set; }

    /// <summary>开户银行所在省</summary>
    public string? DepositBankProvince { get; set; }

    /// <summary>开户银行所在市</summary>
    public string? DepositBankCity { get; set; }

    /// <summary>开户支行名称</summary>
    public string? DepositBankName { get; set; }

    /// <summary>联系人姓名</summary>
    public string? ContactName { get; set; }

    /// <summary>联系人手机号</summary>
    public string? ContactMobile { get; set; }

    /// <summary>法人手机号</summary>
    public string? CorporateMobile { get; set; }
}

/// <summary>统一下单结果</summary>
public class UnifiedOrderCreateResponseDto
{
    /// <summary>宝付交易号</summary>
    public string? TradeNo { get; set; }

    /// <summary>商户订单号</summary>
    public string? OutTradeNo { get; set; }

    /// <summary>订单金额</summary>
    public decimal TotalAmount { get; set; }

    /// <summary>交易状态</summary>
    public string? TxnState { get; set; }

    /// <summary>小程序调起支付的参数（wx.requestPayment）</summary>
    public ChlRetParamDto? ChlRetParam { get; set; }
}

/// <summary>小程序支付参数</summary>
public class ChlRetParamDto
{
    public string? TimeStamp { get; set; }

    public string? NonceStr { get; set; }

    public string? Package { get; set; }

    public string? SignType { get; set; }

    public string? PaySign { get; set; }
}

/// <summary>实时分账退款申请结果</summary>
public class RealTimeIndependentAccountRefundApplyResponseDto
{
    /// <summary>宝付退款交易号</summary>
    public string? TradeNo { get; set; }

    /// <summary>退款交易号（商户）</summary>
    public string? RefundTradeNo { get; set; }

    /// <summary>退款金额</summary>
    public decimal RefundAmount { get; set; }

    /// <summary>退款状态</summary>
    public string? State { get; set; }
}
