namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 修改分销组返回Dto
/// </summary>
public class EquityCardDistributionGroupsUpdateResponseDto
{
    /// <summary>
    /// 修改是否成功
    /// </summary>
    public bool Result { get; set; }
}
