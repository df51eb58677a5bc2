using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 权益（站点下的权益项，权益卡由权益组成）
/// </summary>
public class Equity : Entity<Guid>
{
    /// <summary>
    /// 站点编码
    /// </summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>
    /// 权益名称
    /// </summary>
    public string Name { get; set; } = null!;

    /// <summary>
    /// 权益编码
    /// </summary>
    public string Code { get; set; } = null!;

    /// <summary>
    /// 权益简介
    /// </summary>
    public string? Synopsis { get; set; }

    /// <summary>
    /// 图标
    /// </summary>
    public string? ICO { get; set; }

    /// <summary>
    /// 封面图
    /// </summary>
    public string? Thumb { get; set; }

    /// <summary>
    /// 权益包配置
    /// </summary>
    public string? Config { get; set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime CreationTime { get; set; }
}
