using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 积分流水：一条一次积分变化，用户积分由流水算出
/// </summary>
public class UserPoint : Entity<Guid>
{
    /// <summary>
    /// 站点编码
    /// </summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>
    /// 用户id
    /// </summary>
    public Guid UserId { get; set; }

    /// <summary>
    /// 积分变化（获得为正，消耗为负）
    /// </summary>
    public int AddPoints { get; set; }

    /// <summary>
    /// 变化前积分
    /// </summary>
    public int OldPoints { get; set; }

    /// <summary>
    /// 变化后积分
    /// </summary>
    public int NewPoints { get; set; }

    /// <summary>
    /// 摘要
    /// </summary>
    public string? Synopsis { get; set; }

    /// <summary>
    /// 积分来源
    /// </summary>
    public PointSource Source { get; set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime CreateTime { get; set; }

    /// <summary>
    /// 过期时间（获得的积分到期作废；消耗为空）
    /// </summary>
    public DateTime? EndTime { get; set; }
}
