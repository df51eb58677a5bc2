using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using Volo.Abp.Identity;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public class ShopDbContext(DbContextOptions<ShopDbContext> options) : DbContext(options)
{
    /// <summary>
    /// 登录用户（签入替身首次见到时写入）
    /// </summary>
    public DbSet<IdentityUser> Users => Set<IdentityUser>();

    /// <summary>
    /// 权益
    /// </summary>
    public DbSet<Equity> Equities => Set<Equity>();
}
