using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 权益卡邀请码：每个会员一个，全局唯一，只生成一次
/// </summary>
public class EquityCardDistributionUserCode : Entity<Guid>
{
    /// <summary>会员Id</summary>
    public Guid UserId { get; set; }

    /// <summary>邀请码</summary>
    public string Code { get; set; } = null!;

    /// <summary>状态</summary>
    public Status Status { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
}
