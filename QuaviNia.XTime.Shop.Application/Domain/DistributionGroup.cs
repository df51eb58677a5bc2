using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 分销分组
/// </summary>
public class DistributionGroup : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>分组名称</summary>
    public string Name { get; set; } = null!;

    /// <summary>分组编号</summary>
    public string Code { get; set; } = null!;

    /// <summary>简介</summary>
    public string? Synopsis { get; set; }

    /// <summary>排序</summary>
    public int Sort { get; set; }

    /// <summary>状态：0禁用 1启用</summary>
    public Status Status { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
}
