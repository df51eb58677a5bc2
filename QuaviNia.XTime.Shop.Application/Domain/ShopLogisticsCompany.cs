using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 物流公司（发货运单的 LogisticsId；编码用于查询物流轨迹）
/// </summary>
public class ShopLogisticsCompany : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>物流名称</summary>
    public string Name { get; set; } = null!;

    /// <summary>物流编码（小写字母，如 sf、zto）</summary>
    public string Code { get; set; } = null!;

    /// <summary>简介</summary>
    public string? Snopisys { get; set; }

    /// <summary>排序</summary>
    public int? Sort { get; set; }
}
