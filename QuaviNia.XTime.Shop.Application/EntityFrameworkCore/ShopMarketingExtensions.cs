/*
 * Extension methods on ShopDbContext that price a SKU inside a marketing activity and put a user
 * into a group buy. GetMarketingSkuPriceAsync loads the activity with only the asked SKU's goods
 * entry, checks the activity's state at the current time, and then chooses between the activity
 * price and the SKU's own price. JoinGroupBuyAsync either starts a group with the caller as leader
 * or loads an existing group with its members, and then adds a member row. JoinGroupBuyAsync does
 * not save; the new group and member are written by the caller's SaveChangesAsync.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

/// <summary>
/// 按营销活动给SKU定价（商城端的活动商品与下单共用）
/// </summary>
public static class ShopMarketingExtensions
{
    /// <summary>
    /// SKU 在营销活动下的单价：活动须存在、进行中（在时间段内且未手动停止）并含该SKU。
    /// 限时折扣、拼团与加价购的换购商品按活动价；满减满折、第N件优惠、加价购的主商品按SKU原价（整单规则由下单另算）。
    /// 不可用时答 (0, 中文提示)
    /// </summary>
    public static async Task<(decimal Price, string? Error)> GetMarketingSkuPriceAsync(this ShopDbContext dbContext, Guid marketingId, Guid skuId)
    {
        // The filtered Include keeps the load to the goods row for skuId.
        var marketing = await dbContext.ShopMarketings.Include(m => m.Goods.Where(g => g.SkuId == skuId)).FirstOrDefaultAsync(m => m.Id == marketingId);
        if (marketing == null) return (0, "营销活动不存在");
        // This check comes before the SKU lookup, so an activity that is not in progress reports
        // that reason even when the SKU is missing.
        if (marketing.Status(DateTime.Now) != ShopMarketingStatus.InProgress) return (0, "营销活动未在进行中");
        var entry = marketing.Goods.FirstOrDefault(g => g.SkuId == skuId); // 已跟踪的活动可能带着全部SKU：取所问SKU的一条
        // The cast to decimal? makes a missing SKU give null instead of 0, so "not found" stays
        // distinct from a zero price.
        var price = await dbContext.ShopGoodsSkus.Where(s => s.Id == skuId).Select(s => (decimal?)s.Price).FirstOrDefaultAsync();
        if (entry == null || price == null) return (0, "该商品不在营销活动中");
        // Example: a full-reduction entry with IsReachStander false returns the SKU's Price, while
        // the same entry in a TimeLimit activity, or any entry with IsReachStander true, returns
        // PresentPrice.
        var useActivityPrice = marketing.Type is ShopMarketingType.TimeLimit or ShopMarketingType.GroupBuy || entry.IsReachStander;
        return (useActivityPrice ? entry.PresentPrice : price.Value, null);
    }

    /// <summary>
    /// 拼团下单：拼团Id为空时开新团（下单人为团长），否则加入该团（须是同一活动与SKU、拼团中、未参加过）；
    /// 不可参团时答中文提示。调用方负责 SaveChangesAsync
    /// </summary>
    public static async Task<string?> JoinGroupBuyAsync(this ShopDbContext dbContext, Guid marketingId, Guid skuId, Guid groupBuyId, Guid userId)
    {
        var now = DateTime.Now;
        // Guid.Empty opens a new group, and the unsaved entity from Add is used directly.
        // Otherwise the lookup also requires the same marketing and SKU.
        var group = groupBuyId == Guid.Empty
            ? dbContext.ShopMarketingGroupBuys.Add(new ShopMarketingGroupBuy { Id = Guid.NewGuid(), MarketingId = marketingId, SkuId = skuId, GroupUserId = userId, CreationTime = now }).Entity
            : await dbContext.ShopMarketingGroupBuys.Include(g => g.Members).FirstOrDefaultAsync(g => g.Id == groupBuyId && g.MarketingId == marketingId && g.SkuId == skuId);
        if (group == null) return "拼团不存在";
        // A new group skips the state and membership checks.
        if (groupBuyId != Guid.Empty)
        {
            var config = (await dbContext.ShopMarketings.FindAsync(marketingId))!.ReadConfig<ShopMarketingGroupByConfigDto>();
            if (group.Status(config, now) != ShopMarketingGroupBuyStatus.Grouping) return "该拼团已结束";
            if (group.Members.Any(m => m.UserId == userId)) return "已参加该拼团";
        }

        // Both a new leader and a joiner get a member row.
        dbContext.ShopMarketingGroupBuyMembers.Add(new ShopMarketingGroupBuyMember { Id = Guid.NewGuid(), GroupBuyId = group.Id, UserId = userId, CreationTime = now });
        return null;
    }
}
