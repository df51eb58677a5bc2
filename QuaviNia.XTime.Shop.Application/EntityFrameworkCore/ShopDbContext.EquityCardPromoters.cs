using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public partial class ShopDbContext
{
    /// <summary>
    /// 权益卡推广员
    /// </summary>
    public DbSet<EquityCardDistributionPromoter> EquityCardDistributionPromoters => Set<EquityCardDistributionPromoter>();

    /// <summary>
    /// 权益卡推广组
    /// </summary>
    public DbSet<EquityCardDistributionGroup> EquityCardDistributionGroups => Set<EquityCardDistributionGroup>();

    /// <summary>
    /// 权益卡推广组用户
    /// </summary>
    public DbSet<EquityCardDistributionGroupUser> EquityCardDistributionGroupUsers => Set<EquityCardDistributionGroupUser>();
}
