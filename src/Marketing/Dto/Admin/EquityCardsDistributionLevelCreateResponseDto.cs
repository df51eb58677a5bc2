namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡分销层级创建响应Dto
/// </summary>
public class EquityCardsDistributionLevelCreateResponseDto
{
    /// <summary>
    /// 是否成功
    /// </summary>
    public bool Result { get; set; }
}
