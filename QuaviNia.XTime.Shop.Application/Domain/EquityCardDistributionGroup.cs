using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 权益卡推广组
/// </summary>
public class EquityCardDistributionGroup : Entity<Guid>
{
    /// <summary>站点Id</summary>
    public Guid SiteId { get; set; }

    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>分销组名</summary>
    public string Name { get; set; } = null!;

    /// <summary>简介</summary>
    public string? Synopsis { get; set; }

    /// <summary>编码</summary>
    public string Code { get; set; } = null!;

    /// <summary>排序</summary>
    public int Sort { get; set; }

    /// <summary>状态：0禁用 1启用</summary>
    public Status Status { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
}
