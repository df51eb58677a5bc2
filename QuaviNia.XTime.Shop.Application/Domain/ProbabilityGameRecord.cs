using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 概率游戏记录：用户每玩一次一条
/// </summary>
public class ProbabilityGameRecord : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>游戏id</summary>
    public Guid GameId { get; set; }

    /// <summary>用户id</summary>
    public Guid UserId { get; set; }

    /// <summary>用户名称</summary>
    public string? UserName { get; set; }

    /// <summary>用户手机号</summary>
    public string? UserMobile { get; set; }

    /// <summary>奖品id（未中奖为空）</summary>
    public Guid? PrizeId { get; set; }

    /// <summary>奖品名称</summary>
    public string PrizeName { get; set; } = null!;

    /// <summary>奖品类型</summary>
    public PrizeType PrizeType { get; set; }

    /// <summary>奖励积分</summary>
    public int RewardPointCount { get; set; }

    /// <summary>奖励现金</summary>
    public float RewardCapital { get; set; }

    /// <summary>奖品关联id</summary>
    public Guid? RelateId { get; set; }

    /// <summary>奖品关联名称</summary>
    public string? RelatedName { get; set; }

    /// <summary>是否中奖</summary>
    public bool IsWin { get; set; }

    /// <summary>领取状态</summary>
    public PrizeReceiveStatus Status { get; set; }

    /// <summary>备注</summary>
    public string? Remark { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreateDate { get; set; }
}
