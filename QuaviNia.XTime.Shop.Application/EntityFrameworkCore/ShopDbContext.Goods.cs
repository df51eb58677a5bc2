/*
 * Exposes goods, SKUs and collections and maps them. The public generic Json helper is also used
 * by other configurations to store list or object properties as JSON text with change tracking by
 * content.
 */
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using QuaviNia.XTime.Shop.Domain;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public partial class ShopDbContext
{
    /// <summary>
    /// 商品（SPU）
    /// </summary>
    public DbSet<ShopGoods> ShopGoods => Set<ShopGoods>();

    /// <summary>
    /// 商品规格（SKU），含价格与库存
    /// </summary>
    public DbSet<ShopGoodsSku> ShopGoodsSkus => Set<ShopGoodsSku>();

    /// <summary>
    /// 用户收藏的商品SKU
    /// </summary>
    public DbSet<ShopGoodsCollect> ShopGoodsCollects => Set<ShopGoodsCollect>();
}

/// <summary>
/// 商品与SKU的映射：SKU 按 GoodsId 属于商品（删除商品即删除其 SKU），结构化的列表存为 JSON 列
/// </summary>
public class ShopGoodsConfiguration : IEntityTypeConfiguration<ShopGoods>, IEntityTypeConfiguration<ShopGoodsSku>, IEntityTypeConfiguration<ShopGoodsCollect>
{
    public void Configure(EntityTypeBuilder<ShopGoods> builder)
    {
        builder.HasMany(g => g.Skus).WithOne().HasForeignKey(s => s.GoodsId);
        builder.HasIndex(g => new { g.SiteCode, g.ChannelCode });
        Json(builder.Property(g => g.EquityCardPrice));
        Json(builder.Property(g => g.LimitLevels));
        Json(builder.Property(g => g.LimitTags));
        Json(builder.Property(g => g.AdditionalInformation));
        Json(builder.Property(g => g.Gifts));
    }

    public void Configure(EntityTypeBuilder<ShopGoodsSku> builder)
    {
        // A non-unique index serves lookups by SKU Code.
        builder.HasIndex(s => s.Code);
        Json(builder.Property(s => s.EquityCardPrice));
    }

    /// <summary>
    /// A user can collect a given SKU only once; a second insert of the same pair fails at save.
    /// </summary>
    public void Configure(EntityTypeBuilder<ShopGoodsCollect> builder) => builder.HasIndex(c => new { c.UserId, c.SkuId }).IsUnique();

    /// <summary>
    /// The comparer compares and hashes by serialized JSON and snapshots through a round-trip copy,
    /// so EF detects in-place edits, such as adding an item to a list, that reference equality
    /// would miss.
    /// </summary>
    public static void Json<T>(PropertyBuilder<T> property) => property.HasConversion(v => Write(v), s => Read<T>(s),
        new ValueComparer<T>((a, b) => Write(a) == Write(b), v => Write(v).GetHashCode(), v => Read<T>(Write(v))));

    /// <summary>
    /// Uses the serializer's default options, so property names are written as declared in C#.
    /// </summary>
    private static string Write<T>(T value) => JsonSerializer.Serialize(value);

    /// <summary>
    /// A column holding the JSON literal null yields null despite the null-forgiving operator.
    /// </summary>
    private static T Read<T>(string json) => JsonSerializer.Deserialize<T>(json)!;
}
