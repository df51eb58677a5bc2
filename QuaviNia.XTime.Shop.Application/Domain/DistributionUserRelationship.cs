using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 邀请关系：站点下用户与其每一级上级各一条（Layer 1 为直属邀请人，2 为邀请人的邀请人，依此类推）
/// </summary>
public class DistributionUserRelationship : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>用户id（被邀请人）</summary>
    public Guid UserId { get; set; }

    /// <summary>上级用户id（邀请人）</summary>
    public Guid InviterId { get; set; }

    /// <summary>用户处于上级之下的层级（1 为直属下级）</summary>
    public int Layer { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
}
