using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 会员的权益卡分销等级：站点下每个会员一条，按其购卡与邀请重新评定
/// </summary>
public class EquityCardDistributionUserLevel : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>会员Id</summary>
    public Guid UserId { get; set; }

    /// <summary>分销等级Id</summary>
    public Guid DistributionLevelId { get; set; }

    /// <summary>评定为此等级的时间</summary>
    public DateTime CreateDate { get; set; }
}
