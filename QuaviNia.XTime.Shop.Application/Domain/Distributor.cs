using QuaviNia.XTime.Common.Enum;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 分销员：站点下一个用户一条，记录其分销等级、审核状态与启停
/// </summary>
public class Distributor : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>用户id</summary>
    public Guid UserId { get; set; }

    /// <summary>分销等级id（DistributionLevel；申请时取站点默认等级）</summary>
    public Guid? LevelId { get; set; }

    /// <summary>审核状态：审核通过即为分销员</summary>
    public ReviewStatus ReviewStatus { get; set; }

    /// <summary>状态：0禁用 1启用</summary>
    public Status Status { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
}
