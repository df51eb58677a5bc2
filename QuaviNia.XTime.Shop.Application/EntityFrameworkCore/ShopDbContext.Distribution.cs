using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public partial class ShopDbContext
{
    /// <summary>
    /// 分销等级
    /// </summary>
    public DbSet<DistributionLevel> DistributionLevels => Set<DistributionLevel>();

    /// <summary>
    /// 分销分组
    /// </summary>
    public DbSet<DistributionGroup> DistributionGroups => Set<DistributionGroup>();

    /// <summary>
    /// 分销员
    /// </summary>
    public DbSet<Distributor> Distributors => Set<Distributor>();

    /// <summary>
    /// 用户邀请码
    /// </summary>
    public DbSet<DistributionUserCode> DistributionUserCodes => Set<DistributionUserCode>();

    /// <summary>
    /// 邀请关系
    /// </summary>
    public DbSet<DistributionUserRelationship> DistributionUserRelationships => Set<DistributionUserRelationship>();
}
