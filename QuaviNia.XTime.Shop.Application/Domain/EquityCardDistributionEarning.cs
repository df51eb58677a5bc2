using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 权益卡分销收益：一张已支付的权益卡记录给其第一、二级邀请人各一条（推广统计由此汇总）
/// </summary>
public class EquityCardDistributionEarning : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>获得收益的邀请人Id</summary>
    public Guid UserId { get; set; }

    /// <summary>购卡会员Id</summary>
    public Guid BuyerUserId { get; set; }

    /// <summary>权益卡记录Id</summary>
    public Guid RecordId { get; set; }

    /// <summary>订单号</summary>
    public string? OrderNo { get; set; }

    /// <summary>权益卡Id</summary>
    public Guid EquityCardId { get; set; }

    /// <summary>订单金额</summary>
    public decimal Money { get; set; }

    /// <summary>购卡会员处于邀请人之下的层级（1 直接邀请，2 间接邀请）</summary>
    public int Layer { get; set; }

    /// <summary>邀请人计算收益时的分销等级Id</summary>
    public Guid? DistributionLevelId { get; set; }

    /// <summary>佣金（订单金额 × 等级该层提成比例%）</summary>
    public decimal Commission { get; set; }

    /// <summary>邀请奖励（直接邀请时等级的奖励）</summary>
    public decimal InvitedBonus { get; set; }

    /// <summary>升级奖励（此单使邀请人升到非默认的新等级时，新等级的奖励）</summary>
    public decimal LevelBonus { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
}
