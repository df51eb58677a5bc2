namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡推广员分组总数响应Dto
/// </summary>
public class EquityCardDistributionUserGroupsCountResponseDto
{
    /// <summary>
    /// 总条数
    /// </summary>
    public int TotalCount { get; set; }
}
