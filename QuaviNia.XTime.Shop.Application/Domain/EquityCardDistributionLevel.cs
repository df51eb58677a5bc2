using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 权益卡分销等级：站点下的等级（名称唯一）、升级条件、奖励与各层提成比例（配置为 DistributionLevelConfigDto 的 JSON）
/// </summary>
public class EquityCardDistributionLevel : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>名称</summary>
    public string Name { get; set; } = null!;

    /// <summary>简介</summary>
    public string? Synopsis { get; set; }

    /// <summary>是否是默认等级</summary>
    public bool IsDefault { get; set; }

    /// <summary>图标</summary>
    public string? ICO { get; set; }

    /// <summary>卡片背景色</summary>
    public string? CardBackGroundColor { get; set; }

    /// <summary>卡片背景图</summary>
    public string? CardBackGroundImage { get; set; }

    /// <summary>配置：奖励 Bonus、升级条件 Condition、各层提成比例 CommissionConfigList（百分数）</summary>
    public string? Config { get; set; }

    /// <summary>排序（越大等级越高）</summary>
    public int Sort { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
}
