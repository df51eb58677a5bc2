namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 退款回调返回Dto
/// </summary>
public class RefundCallbackResponseDto
{
    /// <summary>
    /// 返回代码
    /// </summary>
    public string code { get; set; }

    /// <summary>
    /// 返回信息
    /// </summary>
    public string message { get; set; }
}
