namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 用户分销等级详细返回实体类
/// </summary>
public class EquityCardUserLevelDetailInfoDto
{
    /// <summary>
    /// 用户分销等级详细列表
    /// </summary>
    public List<EquityCardUserLevelDetailDto> EquityCardUserLevelDetailList { get; set; } = new();
}
