/*
 * Exposes coupons and user-held coupons; one configuration class maps both entity types.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using QuaviNia.XTime.Shop.Domain;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public partial class ShopDbContext
{
    /// <summary>
    /// 优惠券
    /// </summary>
    public DbSet<ShopCoupon> ShopCoupons => Set<ShopCoupon>();

    /// <summary>
    /// 用户优惠券（用户领取的优惠券）
    /// </summary>
    public DbSet<ShopUserCoupon> ShopUserCoupons => Set<ShopUserCoupon>();
}

/// <summary>
/// 优惠券的映射：领取限制存为 JSON 列；删除优惠券时一并删除用户领到的券
/// </summary>
public class ShopCouponConfiguration : IEntityTypeConfiguration<ShopCoupon>, IEntityTypeConfiguration<ShopUserCoupon>
{
    public void Configure(EntityTypeBuilder<ShopCoupon> builder)
    {
        builder.HasIndex(c => c.SiteCode);
        // ReceiveLimit goes through the shared Json converter from ShopGoodsConfiguration.
        ShopGoodsConfiguration.Json(builder.Property(c => c.ReceiveLimit));
    }

    public void Configure(EntityTypeBuilder<ShopUserCoupon> builder)
    {
        // User coupons reference their coupon only by CouponId, with no navigation property on
        // either side.
        builder.HasOne<ShopCoupon>().WithMany().HasForeignKey(u => u.CouponId);
        // The composite index serves listing one user's coupons on one site.
        builder.HasIndex(u => new { u.UserId, u.SiteCode });
    }
}
