namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 新增分销商组用户修改返回Dto
/// </summary>
public class EquityCardDistributionGroupsUserCreateResponseDto
{
    /// <summary>
    /// 修改是否成功
    /// </summary>
    public bool Result { get; set; }
}
