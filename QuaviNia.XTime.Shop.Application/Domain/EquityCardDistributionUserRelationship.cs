using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 权益卡邀请关系：站点下会员与其每一级邀请人各一条（Layer 1 为直接邀请人，2 为邀请人的邀请人，依此类推）
/// </summary>
public class EquityCardDistributionUserRelationship : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>会员Id（被邀请人）</summary>
    public Guid UserId { get; set; }

    /// <summary>邀请人Id</summary>
    public Guid InviterId { get; set; }

    /// <summary>会员处于邀请人之下的层级（1 为直接邀请）</summary>
    public int Layer { get; set; }

    /// <summary>会员是否已购买权益卡</summary>
    public bool IsBuyCard { get; set; }

    /// <summary>会员最近购买的权益卡Id</summary>
    public Guid? EquityCardId { get; set; }

    /// <summary>绑定状态</summary>
    public EquityCardDistributionUserRelationshipStatus Status { get; set; }

    /// <summary>绑定时间</summary>
    public DateTime CreateDate { get; set; }
}
