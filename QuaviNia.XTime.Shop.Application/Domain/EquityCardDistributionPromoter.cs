using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 权益卡推广员：站点下一个用户一条，可启用/禁用
/// </summary>
public class EquityCardDistributionPromoter : Entity<Guid>
{
    /// <summary>站点Id</summary>
    public Guid SiteId { get; set; }

    /// <summary>用户Id</summary>
    public Guid UserId { get; set; }

    /// <summary>状态：0禁用 1启用</summary>
    public Status Status { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
}
