namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡分销推广人状态改变请求Dto
/// </summary>
public class EquityCardDistributionPromoterStatusChangeDto
{
    /// <summary>
    /// 状态
    /// </summary>
    public Status Status { get; set; }
}
