namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 删除分销组返回Dto
/// </summary>
public class EquityCardDistributionGroupsDeleteResponseDto
{
    /// <summary>
    /// 删除是否成功
    /// </summary>
    public bool Result { get; set; }
}
