namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 新增分销组返回Dto
/// </summary>
public class EquityCardDistributionGroupsCreateResponseDto
{
    /// <summary>
    /// 添加是否成功
    /// </summary>
    public bool Result { get; set; }
}
