/*
 * Exposes the order hierarchy (total order, sub-orders, goods lines, logistics) plus two
 * user-module tables, and maps the hierarchy.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.User;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public partial class ShopDbContext
{
    /// <summary>
    /// 总订单
    /// </summary>
    public DbSet<ShopTotalOrder> ShopTotalOrders => Set<ShopTotalOrder>();

    /// <summary>
    /// 子订单
    /// </summary>
    public DbSet<ShopOrder> ShopOrders => Set<ShopOrder>();

    /// <summary>
    /// 订单商品行
    /// </summary>
    public DbSet<ShopOrderGoods> ShopOrderGoods => Set<ShopOrderGoods>();

    /// <summary>
    /// 子订单运单
    /// </summary>
    public DbSet<ShopOrderLogistics> ShopOrderLogistics => Set<ShopOrderLogistics>();

    /// <summary>
    /// 用户收货地址（用户模块的表，替身见 stubs/QuaviNia.XTime.User）
    /// </summary>
    public DbSet<UserAddress> UserAddresses => Set<UserAddress>();

    /// <summary>
    /// 总订单发票申请（用户模块的表，替身见 stubs/QuaviNia.XTime.User）
    /// </summary>
    public DbSet<TotalOrderInvoice> TotalOrderInvoices => Set<TotalOrderInvoice>();
}

/// <summary>
/// 订单的映射：子订单按 TotalOrderId 属于总订单，商品行与运单按 OrderId 属于子订单
/// </summary>
public class ShopOrderConfiguration : IEntityTypeConfiguration<ShopTotalOrder>, IEntityTypeConfiguration<ShopOrder>
{
    public void Configure(EntityTypeBuilder<ShopTotalOrder> builder)
    {
        // Navigation in both directions lets queries walk from a goods line up to its total order,
        // as the commission job does.
        builder.HasMany(t => t.Orders).WithOne(o => o.TotalOrder).HasForeignKey(o => o.TotalOrderId);
        // The index matches listing one user's orders within a site and channel.
        builder.HasIndex(t => new { t.SiteCode, t.ChannelCode, t.UserId });
    }

    public void Configure(EntityTypeBuilder<ShopOrder> builder)
    {
        // Goods lines reach their sub-order through Order; logistics rows link by key only.
        builder.HasMany(o => o.Goods).WithOne(g => g.Order).HasForeignKey(g => g.OrderId);
        builder.HasMany(o => o.Logistics).WithOne().HasForeignKey(l => l.OrderId);
    }
}
