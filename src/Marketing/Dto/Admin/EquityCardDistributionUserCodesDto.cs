using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// Links a user to a code and that code's status.
/// </summary>
[Serializable]
public class EquityCardDistributionUserCodesDto : EntityDto
{
    /// <summary>
    /// 用户Id
    /// </summary>
    public Guid UserId { get; set; }

    /// <summary>
    /// 码
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// 状态
    /// </summary>
    public Status Status { get; set; }
}
