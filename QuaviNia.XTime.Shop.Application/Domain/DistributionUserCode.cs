using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 用户邀请码：每个用户一个，全局唯一
/// </summary>
public class DistributionUserCode : Entity<Guid>
{
    /// <summary>用户id</summary>
    public Guid UserId { get; set; }

    /// <summary>邀请码</summary>
    public string Code { get; set; } = null!;

    /// <summary>状态：0禁用 1启用</summary>
    public Status Status { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
}
