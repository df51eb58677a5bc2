using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 分销等级：站点下的等级及其返佣配置（每个站点一个默认等级，新分销员取默认等级）
/// </summary>
public class DistributionLevel : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>等级名称</summary>
    public string Name { get; set; } = null!;

    /// <summary>图标</summary>
    public string? ICO { get; set; }

    /// <summary>简介</summary>
    public string? Synopsis { get; set; }

    /// <summary>状态：0禁用 1启用</summary>
    public Status Status { get; set; }

    /// <summary>排序</summary>
    public int Sort { get; set; }

    /// <summary>是否默认等级</summary>
    public bool IsDefault { get; set; }

    /// <summary>卡片背景色</summary>
    public string? CardBackGroundColor { get; set; }

    /// <summary>卡片背景图</summary>
    public string? CardBackGroundImage { get; set; }

    /// <summary>分销配置（DistributionLevelConfigDto 的 JSON：奖励、升级条件、各层返佣比例）</summary>
    public string Config { get; set; } = null!;

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
}
