/*
 * Shared EF Core queries for marketing campaigns. They load a campaign with its goods and filter
 * campaigns by status, which is computed in the database from the stop flag and the start and end
 * times. They also find entries for the given SKUs in other campaigns whose time span overlaps,
 * and build the storefront marketing info. SkuClashesAsync runs the SkuClashes query and reduces
 * it to distinct (goods, SKU) pairs. MarketingInfoAsync prices each entry through
 * GetMarketingSkuPriceAsync and gives up at the first pricing error.
 */
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Goods;
using QuaviNia.XTime.Shop.Goods.Public.Dto;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 营销各服务（及商品后台的SKU冲突检查、商城端商品的营销信息）共用的查询
/// </summary>
public static class ShopMarketingQueries
{
    /// <summary>
    /// Message for a campaign that cannot be found; FindMarketingAsync itself answers null rather
    /// than this text.
    /// </summary>
    public const string NotFound = "营销活动不存在";

    /// <summary>
    /// Goods is included eagerly, so callers can read the campaign's entries without another query;
    /// the result is null when no campaign has this id.
    /// </summary>
    public static Task<ShopMarketing?> FindMarketingAsync(this ShopDbContext dbContext, Guid id) =>
        dbContext.ShopMarketings.Include(m => m.Goods).FirstOrDefaultAsync(m => m.Id == id);

    /// <summary>
    /// 按状态筛选（与 ShopMarketing.Status 同一规则，在库中比较时间）
    /// </summary>
    public static IQueryable<ShopMarketing> WhereStatus(this IQueryable<ShopMarketing> query, ShopMarketingStatus? status, DateTime now) => status switch
    {
        null => query,
        ShopMarketingStatus.Stopped => query.Where(m => m.IsStopped),
        ShopMarketingStatus.NotStarted => query.Where(m => !m.IsStopped && m.StartTime > now),
        ShopMarketingStatus.InProgress => query.Where(m => !m.IsStopped && m.StartTime <= now && m.EndTime >= now),
        _ => query.Where(m => !m.IsStopped && m.EndTime < now)
    };

    /// <summary>
    /// 时间段与 [start, end] 重叠的其他营销活动中这些SKU的活动商品（加价购的换购商品不计）
    /// </summary>
    public static IQueryable<ShopMarketingGoods> SkuClashes(this ShopDbContext dbContext, DateTime start, DateTime end, List<Guid> skuIds, Guid except = default) =>
        from g in dbContext.ShopMarketingGoods
        join m in dbContext.ShopMarketings on g.MarketingId equals m.Id
        where !g.IsReachStander && skuIds.Contains(g.SkuId) && m.Id != except && m.StartTime <= end && m.EndTime >= start
        select g;

    /// <summary>
    /// 时间段与 [start, end] 重叠的其他营销活动中已有的（商品, SKU）
    /// </summary>
    public static async Task<List<(Guid goodId, Guid skuId)>> SkuClashesAsync(this ShopDbContext dbContext, DateTime start, DateTime end,
        List<Guid> skuIds, Guid except = default) =>
        (await dbContext.SkuClashes(start, end, skuIds, except).Select(g => new { g.GoodsId, g.SkuId }).Distinct().ToListAsync())
        .Select(x => (x.GoodsId, x.SkuId)).ToList();

    /// <summary>
    /// 商城端的营销信息：活动设置及所给的活动商品，现价按 GetMarketingSkuPriceAsync；活动不可用时答 (null, 中文提示)
    /// </summary>
    public static async Task<(MarketingInfoDto? Info, string? Error)> MarketingInfoAsync(this ShopDbContext dbContext, ShopMarketing m,
        IEnumerable<ShopMarketingGoods> entries, Func<Guid, bool> isDefaultSku)
    {
        // Entries keep the order in which the caller gives them.
        var goodsList = new List<MarketingGoodsDetailDto>();
        foreach (var e in entries)
        {
            // The price lookups are awaited one after another, because a single DbContext does not
            // allow concurrent operations.
            var (price, error) = await dbContext.GetMarketingSkuPriceAsync(m.Id, e.SkuId);
            // The first pricing error ends the call with (null, that error), and no partial goods
            // list is returned.
            if (error != null) return (null, error);
            // Type comes from the campaign rather than the entry, and IsDefault is decided per SKU
            // by the caller's delegate.
            goodsList.Add(new MarketingGoodsDetailDto
            {
                Id = e.Id, MarketingId = m.Id, Type = m.Type, DiscountType = e.DiscountType, GoodsId = e.GoodsId, SkuId = e.SkuId, Discount = e.Discount,
                PresentPrice = price, Stock = e.Stock, IsDefault = isDefaultSku(e.SkuId), DiscountLevel = e.DiscountLevel
            });
        }

        // Config is returned both as the raw string and parsed into a JsonElement, so text that is
        // not valid JSON makes JsonSerializer throw here. Level ids are turned into strings.
        return (new MarketingInfoDto
        {
            Id = m.Id, Title = m.Title, Tage = m.Tag, Type = m.Type, UseCoupon = m.UseCoupon, UseReduction = m.UseReduction, UseRedeemPoints = m.UseRedeemPoints,
            LevelIds = m.LevelIds.Select(l => l.ToString()).ToList(), StartTime = m.StartTime, EndTime = m.EndTime, GoodsJoinType = m.GoodsJoinType,
            Config = m.Config, MarketingConfig = JsonSerializer.Deserialize<JsonElement>(m.Config),
            MarketingDiscountConfig = ShopGoodsMapping.Copy<List<FullDiscountConfigDto>>(m.DiscountConfigs),
            FullDiscountUnitType = m.FullDiscountUnitType, FullDiscountType = m.FullDiscountType, GoodsList = goodsList
        }, null);
    }

    /// <summary>
    /// 会员等级（权益卡）名称
    /// </summary>
    public static Task<Dictionary<Guid, string>> LevelNamesAsync(this ShopDbContext dbContext, List<Guid> ids) =>
        dbContext.EquityCards.Where(c => ids.Contains(c.Id)).ToDictionaryAsync(c => c.Id, c => c.Name);

    /// <summary>
    /// SKU 及其商品名称
    /// </summary>
    public static Task<Dictionary<Guid, (ShopGoodsSku Sku, string GoodsName)>> SkusWithGoodsAsync(this ShopDbContext dbContext, List<Guid> ids) =>
        (from s in dbContext.ShopGoodsSkus join g in dbContext.ShopGoods on s.GoodsId equals g.Id where ids.Contains(s.Id) select new { s, g.Name })
        .ToDictionaryAsync(x => x.s.Id, x => (x.s, x.Name));
}
