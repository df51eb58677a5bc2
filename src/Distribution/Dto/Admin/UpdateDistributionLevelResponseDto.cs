namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 更新团队佣金等级配置响应数据传输类
/// </summary>
public class UpdateDistributionLevelResponseDto
{
    /// <summary>
    /// 更新结果
    /// </summary>
    public bool Result { get; set; }
}
