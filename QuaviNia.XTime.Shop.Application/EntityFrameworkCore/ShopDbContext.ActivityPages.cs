using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public partial class ShopDbContext
{
    /// <summary>
    /// 活动页
    /// </summary>
    public DbSet<ShopActivityPage> ShopActivityPages => Set<ShopActivityPage>();
}
