using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public partial class ShopDbContext
{
    /// <summary>宝付开户申请</summary>
    public DbSet<BfAccount> BfAccounts => Set<BfAccount>();
}
