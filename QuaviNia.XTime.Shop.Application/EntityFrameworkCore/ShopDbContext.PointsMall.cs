/*
 * Exposes points-mall activities and their goods, and links goods to their activity.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using QuaviNia.XTime.Shop.Domain;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public partial class ShopDbContext
{
    /// <summary>
    /// 积分商城活动
    /// </summary>
    public DbSet<ShopPointsMallActivity> ShopPointsMallActivities => Set<ShopPointsMallActivity>();

    /// <summary>
    /// 积分商城活动商品（规格、积分、金额、释放与已兑换数量）
    /// </summary>
    public DbSet<ShopPointsMallActivityGoods> ShopPointsMallActivityGoods => Set<ShopPointsMallActivityGoods>();
}

/// <summary>
/// 活动商品按 ActivityId 属于活动（删除活动即删除其商品）
/// </summary>
public class ShopPointsMallActivityConfiguration : IEntityTypeConfiguration<ShopPointsMallActivity>
{
    public void Configure(EntityTypeBuilder<ShopPointsMallActivity> builder)
    {
        // Activity goods have no navigation back to the activity.
        builder.HasMany(a => a.Skus).WithOne().HasForeignKey(s => s.ActivityId);
        // The index serves listing activities per site.
        builder.HasIndex(a => a.SiteCode);
    }
}
