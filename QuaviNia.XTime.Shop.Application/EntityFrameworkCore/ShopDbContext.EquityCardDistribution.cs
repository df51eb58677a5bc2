using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public partial class ShopDbContext
{
    /// <summary>
    /// 权益卡分销等级
    /// </summary>
    public DbSet<EquityCardDistributionLevel> EquityCardDistributionLevels => Set<EquityCardDistributionLevel>();

    /// <summary>
    /// 会员的权益卡分销等级
    /// </summary>
    public DbSet<EquityCardDistributionUserLevel> EquityCardDistributionUserLevels => Set<EquityCardDistributionUserLevel>();

    /// <summary>
    /// 权益卡邀请码
    /// </summary>
    public DbSet<EquityCardDistributionUserCode> EquityCardDistributionUserCodes => Set<EquityCardDistributionUserCode>();

    /// <summary>
    /// 权益卡邀请关系
    /// </summary>
    public DbSet<EquityCardDistributionUserRelationship> EquityCardDistributionUserRelationships => Set<EquityCardDistributionUserRelationship>();

    /// <summary>
    /// 权益卡分销收益（每张已支付记录给第一、二级邀请人各一条）
    /// </summary>
    public DbSet<EquityCardDistributionEarning> EquityCardDistributionEarnings => Set<EquityCardDistributionEarning>();
}
