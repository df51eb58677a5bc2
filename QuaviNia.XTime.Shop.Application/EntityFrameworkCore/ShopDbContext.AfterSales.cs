/*
 * Registers after-sales orders and their processing records on the context and maps their
 * relations; OnModelCreating picks up this configuration by assembly scan.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using QuaviNia.XTime.Shop.Domain;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public partial class ShopDbContext
{
    /// <summary>
    /// 售后单
    /// </summary>
    public DbSet<ShopAfterSalesOrder> ShopAfterSalesOrders => Set<ShopAfterSalesOrder>();

    /// <summary>
    /// 售后处理记录
    /// </summary>
    public DbSet<ShopAfterSalesOrderRecord> ShopAfterSalesOrderRecords => Set<ShopAfterSalesOrderRecord>();
}

/// <summary>
/// 售后单的映射：处理记录按 AfterSalesOrderId 属于售后单，售后单按 OrderGoodsId 指向订单商品行
/// </summary>
public class ShopAfterSalesOrderConfiguration : IEntityTypeConfiguration<ShopAfterSalesOrder>
{
    public void Configure(EntityTypeBuilder<ShopAfterSalesOrder> builder)
    {
        // Records have no navigation back to the after-sales order; only the foreign key ties
        // them.
        builder.HasMany(a => a.Records).WithOne().HasForeignKey(r => r.AfterSalesOrderId);
        builder.HasOne(a => a.OrderGoods).WithMany().HasForeignKey(a => a.OrderGoodsId);
        // A non-unique index supports lookup by after-sales number.
        builder.HasIndex(a => a.No);
    }
}
