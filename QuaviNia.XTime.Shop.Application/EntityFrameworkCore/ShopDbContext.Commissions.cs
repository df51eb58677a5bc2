/*
 * Exposes commission rows and gives them one uniqueness rule.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using QuaviNia.XTime.Shop.Domain;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public partial class ShopDbContext
{
    /// <summary>
    /// 商品分销佣金
    /// </summary>
    public DbSet<ShopDistributionCommission> ShopDistributionCommissions => Set<ShopDistributionCommission>();
}

public class ShopDistributionCommissionConfiguration : IEntityTypeConfiguration<ShopDistributionCommission>
{
    /// <summary>
    /// At most one commission can exist per order line per inviter, so inserting a duplicate pair
    /// fails at save.
    /// </summary>
    public void Configure(EntityTypeBuilder<ShopDistributionCommission> builder) => builder.HasIndex(c => new { c.OrderGoodsId, c.UserId }).IsUnique();
}
