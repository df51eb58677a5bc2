namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡分销推广人创建响应Dto
/// </summary>
public class EquityCardDistributionPromoterCreateUpdateResponseDto
{
    /// <summary>
    /// 是否成功
    /// </summary>
    public bool Result { get; set; }
}
