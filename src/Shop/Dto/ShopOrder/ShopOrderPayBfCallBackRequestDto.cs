namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

/// <summary>
/// 包付回调
/// </summary>
public class ShopOrderPayBfCallBackRequestDto
{
    /// <summary>
    /// 系统交易流水号
    /// </summary>
    public string TradeNo { get; set; }

    /// <summary>
    /// 商户订单号
    /// </summary>
    public string OutTradeNo { get; set; }

    /// <summary>
    /// 支付状态
    /// </summary>
    public string TxnState { get; set; }

    /// <summary>
    /// 交易完成时间
    /// </summary>
    public string FinishTime { get; set; }

    /// <summary>
    /// 实际支付金额
    /// </summary>
    public int SuccAmt { get; set; }

    /// <summary>
    /// 渠道手续费
    /// </summary>
    public int FeeAmt { get; set; }

    /// <summary>
    /// 分期手续费
    /// </summary>
    public int InstFeeAmt { get; set; }

    /// <summary>
    /// 交易反馈码
    /// </summary>
    public string ResultCode { get; set; }

    /// <summary>
    /// 交易错误码
    /// </summary>
    public string ErrCode { get; set; }

    /// <summary>
    /// 交易错误描述
    /// </summary>
    public string ErrMsg { get; set; }

    /// <summary>
    /// 支付方式
    /// </summary>
    public string ReqChlNo { get; set; }

    /// <summary>
    /// 支付方式细分
    /// </summary>
    public string PayCode { get; set; }

    /// <summary>
    /// 清算日期
    /// </summary>
    public string ClearingDate { get; set; }
}
