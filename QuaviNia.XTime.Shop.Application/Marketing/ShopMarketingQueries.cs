using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 营销各服务（及商品后台的SKU冲突检查）共用的查询
/// </summary>
public static class ShopMarketingQueries
{
    public const string NotFound = "营销活动不存在";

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
    /// 时间段与 [start, end] 重叠的其他营销活动中已有的（商品, SKU）（加价购的换购商品不计）
    /// </summary>
    public static async Task<List<(Guid goodId, Guid skudId)>> SkuClashesAsync(this ShopDbContext dbContext, DateTime start, DateTime end,
        List<Guid> skuIds, Guid except = default) =>
        (await (from g in dbContext.ShopMarketingGoods
                join m in dbContext.ShopMarketings on g.MarketingId equals m.Id
                where !g.IsReachStander && skuIds.Contains(g.SkuId) && m.Id != except && m.StartTime <= end && m.EndTime >= start
                select new { g.GoodsId, g.SkuId }).Distinct().ToListAsync())
        .Select(x => (x.GoodsId, x.SkuId)).ToList();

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
