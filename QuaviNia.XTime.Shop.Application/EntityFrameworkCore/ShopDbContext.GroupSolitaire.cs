using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public partial class ShopDbContext
{
    /// <summary>
    /// 群接龙
    /// </summary>
    public DbSet<ShopGroupSolitaire> ShopGroupSolitaires => Set<ShopGroupSolitaire>();
}
