namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡分销推广人页面响应Dto
/// </summary>
public class EquityCardDistributionUserPageResponseDto
{
    /// <summary>
    /// 推广员Id
    /// </summary>
    public Guid? UserId { get; set; }

    /// <summary>
    /// 用户名
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// 姓名
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 手机号
    /// </summary>
    public string PhoneNumber { get; set; }

    /// <summary>
    /// 层级名称
    /// </summary>
    public string LevelName { get; set; }

    /// <summary>
    /// 分销员分组Id
    /// </summary>
    public Guid? GroupUserId { get; set; }

    /// <summary>
    /// 分组Id
    /// </summary>
    public Guid? GroupId { get; set; }

    /// <summary>
    /// 分组名称
    /// </summary>
    public string GroupName { get; set; }

    /// <summary>
    /// 总邀请
    /// </summary>
    public int? TotalInvitedCount { get; set; }

    /// <summary>
    /// 总返利
    /// </summary>
    public decimal? TotalInvitedCommission { get; set; }

    /// <summary>
    /// 总奖励
    /// </summary>
    public decimal? TotalInvitedBonus { get; set; }

    /// <summary>
    /// 状态
    /// </summary>
    public Status? Status { get; set; }
}
