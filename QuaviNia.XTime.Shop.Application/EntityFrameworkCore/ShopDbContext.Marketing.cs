/*
 * Exposes the campaign, campaign goods, per-site config and group-buy tables; one configuration
 * class maps campaigns, their goods and group buys.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using QuaviNia.XTime.Shop.Domain;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public partial class ShopDbContext
{
    /// <summary>
    /// 营销活动
    /// </summary>
    public DbSet<ShopMarketing> ShopMarketings => Set<ShopMarketing>();

    /// <summary>
    /// 营销活动中的商品SKU
    /// </summary>
    public DbSet<ShopMarketingGoods> ShopMarketingGoods => Set<ShopMarketingGoods>();

    /// <summary>
    /// 营销配置（每站点每类型一份）
    /// </summary>
    public DbSet<ShopMarketingConfig> ShopMarketingConfigs => Set<ShopMarketingConfig>();

    /// <summary>
    /// 拼团（由下单写入）
    /// </summary>
    public DbSet<ShopMarketingGroupBuy> ShopMarketingGroupBuys => Set<ShopMarketingGroupBuy>();

    /// <summary>
    /// 拼团团员（由下单写入）
    /// </summary>
    public DbSet<ShopMarketingGroupBuyMember> ShopMarketingGroupBuyMembers => Set<ShopMarketingGroupBuyMember>();
}

/// <summary>
/// 营销的映射：活动商品与团员分表属于其活动/拼团（随之删除），优惠档位存为 JSON 列
/// </summary>
public class ShopMarketingConfiguration : IEntityTypeConfiguration<ShopMarketing>, IEntityTypeConfiguration<ShopMarketingGoods>,
    IEntityTypeConfiguration<ShopMarketingGroupBuy>
{
    public void Configure(EntityTypeBuilder<ShopMarketing> builder)
    {
        // Goods rows have no navigation back to the campaign.
        builder.HasMany(m => m.Goods).WithOne().HasForeignKey(g => g.MarketingId);
        // DiscountConfigs is an owned collection stored as one JSON column in the campaign row, so
        // tiers have no table or keys of their own and are saved with the campaign.
        builder.OwnsMany(m => m.DiscountConfigs, b => b.ToJson());
        // The index matches listing campaigns by site, channel and type.
        builder.HasIndex(m => new { m.SiteCode, m.ChannelCode, m.Type });
    }

    /// <summary>
    /// The index serves finding the campaign goods rows of a SKU.
    /// </summary>
    public void Configure(EntityTypeBuilder<ShopMarketingGoods> builder) => builder.HasIndex(g => g.SkuId);

    public void Configure(EntityTypeBuilder<ShopMarketingGroupBuy> builder)
    {
        builder.HasMany(g => g.Members).WithOne().HasForeignKey(m => m.GroupBuyId);
        // The index serves finding the groups for one SKU within a campaign.
        builder.HasIndex(g => new { g.MarketingId, g.SkuId });
    }
}
