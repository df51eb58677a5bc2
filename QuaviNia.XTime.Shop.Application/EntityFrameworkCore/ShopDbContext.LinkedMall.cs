/*
 * Exposes linked-mall orders, sub-orders and refunds, and maps the two relations between them.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using QuaviNia.XTime.Shop.Domain;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public partial class ShopDbContext
{
    /// <summary>
    /// 天猫分销由代订单
    /// </summary>
    public DbSet<ShopLinkedMallOrder> ShopLinkedMallOrders => Set<ShopLinkedMallOrder>();

    /// <summary>
    /// 由代订单子单
    /// </summary>
    public DbSet<ShopLinkedMallSubOrder> ShopLinkedMallSubOrders => Set<ShopLinkedMallSubOrder>();

    /// <summary>
    /// 由代订单退款
    /// </summary>
    public DbSet<ShopLinkedMallRefund> ShopLinkedMallRefunds => Set<ShopLinkedMallRefund>();
}

/// <summary>
/// 由代订单的映射：子单按 LinkedMallOrderId 属于主单，退款按 SubOrderId 属于子单
/// </summary>
public class ShopLinkedMallOrderConfiguration : IEntityTypeConfiguration<ShopLinkedMallOrder>, IEntityTypeConfiguration<ShopLinkedMallRefund>
{
    public void Configure(EntityTypeBuilder<ShopLinkedMallOrder> builder)
    {
        // The navigation runs both ways: sub-orders reach their parent through Order.
        builder.HasMany(o => o.SubOrders).WithOne(s => s.Order).HasForeignKey(s => s.LinkedMallOrderId);
        // An index serves lookup by DistributionTradeId.
        builder.HasIndex(o => o.DistributionTradeId);
    }

    public void Configure(EntityTypeBuilder<ShopLinkedMallRefund> builder)
    {
        // The refund-to-sub-order link runs one way only; a sub-order has no refund collection.
        builder.HasOne(r => r.SubOrder).WithMany().HasForeignKey(r => r.SubOrderId);
        // An index serves lookup by DisputeId.
        builder.HasIndex(r => r.DisputeId);
    }
}
