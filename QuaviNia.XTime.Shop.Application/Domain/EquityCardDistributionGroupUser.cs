using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 权益卡推广组用户：推广员所属的分组，站点下一个推广员一条
/// </summary>
public class EquityCardDistributionGroupUser : Entity<Guid>
{
    /// <summary>站点Id</summary>
    public Guid SiteId { get; set; }

    /// <summary>站点编码（取自分组）</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>推广员用户Id</summary>
    public Guid UserId { get; set; }

    /// <summary>分组Id</summary>
    public Guid GroupId { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
}
