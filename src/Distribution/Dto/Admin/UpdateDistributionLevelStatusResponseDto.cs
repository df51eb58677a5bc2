namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 修改团队佣金等级配置状态响应数据传输类
/// </summary>
public class UpdateDistributionLevelStatusResponseDto
{
    /// <summary>
    /// 修改结果
    /// </summary>
    public bool Result { get; set; }
}
