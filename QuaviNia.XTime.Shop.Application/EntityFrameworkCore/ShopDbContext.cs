/*
 * Holds the core of the partial context, namely identity users, equities and the points ledger,
 * and builds the model for every part.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using Volo.Abp.Identity;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

/// <summary>
/// 商城数据库上下文；各业务的 DbSet 写在 EntityFrameworkCore/ShopDbContext.*.cs，实体配置写在 IEntityTypeConfiguration 中
/// </summary>
public partial class ShopDbContext(DbContextOptions<ShopDbContext> options) : DbContext(options)
{
    /// <summary>
    /// 登录用户（签入替身首次见到时写入）
    /// </summary>
    public DbSet<IdentityUser> Users => Set<IdentityUser>();

    /// <summary>
    /// 权益
    /// </summary>
    public DbSet<Equity> Equities => Set<Equity>();

    /// <summary>
    /// 积分流水（签到、购物、权益卡、游戏、兑换共用一本账）
    /// </summary>
    public DbSet<UserPoint> UserPoints => Set<UserPoint>();

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // The base call runs first, then every IEntityTypeConfiguration in this assembly is
        // applied, so a new configuration class needs no registration here.
        base.OnModelCreating(modelBuilder);
        modelBuilder.ApplyConfigurationsFromAssembly(typeof(ShopDbContext).Assembly);
    }
}
