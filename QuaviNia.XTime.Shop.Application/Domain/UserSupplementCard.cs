using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 用户持有的补签卡（签到奖品，补签时消耗一张）
/// </summary>
public class UserSupplementCard : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>用户id</summary>
    public Guid UserId { get; set; }

    /// <summary>补签卡数量</summary>
    public int Count { get; set; }
}
