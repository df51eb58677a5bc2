/*
 * Holds two ShopDbContext helpers for commission records. CommissionViews returns a composable
 * query of commissions paired with the distributor's display name, optionally narrowed by an
 * inclusive order-time range and a status. RollBackCommissionsAsync marks the commissions of given
 * order lines as rolled back, sets their refund to the paid amount and clears both distributor ids
 * on those lines, saving it all in one SaveChangesAsync.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;

namespace QuaviNia.XTime.Shop.Distribution;

/// <summary>
/// 佣金记录及其分销员姓名的一行（后台佣金分页与用户端推广订单分页共用）
/// </summary>
public class ShopCommissionView
{
    public ShopDistributionCommission C { get; init; } = null!;
    public string? DistributorName { get; init; }
}

public static class ShopCommissionQueries
{
    public static IQueryable<ShopCommissionView> CommissionViews(this ShopDbContext db, DateTime? start, DateTime? end, ShopCommissionStatus? status)
    {
        var query = from c in db.ShopDistributionCommissions
            join u in db.Users on c.UserId equals u.Id into users
            from u in users.DefaultIfEmpty()
            select new ShopCommissionView { C = c, DistributorName = u!.Name ?? u.UserName };
        // Each bound is optional and inclusive, so passing only start returns everything from
        // start onward.
        if (start.HasValue) query = query.Where(v => v.C.OrderTime >= start);
        if (end.HasValue) query = query.Where(v => v.C.OrderTime <= end);
        return status.HasValue ? query.Where(v => v.C.Status == status) : query;
    }

    /// <summary>
    /// 回退商品行的佣金（直接改为已回退，不另记回退记录），并清除商品行的分销员；答回退的条数
    /// </summary>
    public static async Task<int> RollBackCommissionsAsync(this ShopDbContext db, IEnumerable<Guid> orderGoodsIds, string? siteCode = null)
    {
        // The ids are materialized once so the same list feeds the Contains filter.
        var ids = orderGoodsIds.ToList();
        var rows = await db.ShopDistributionCommissions
            .Where(c => ids.Contains(c.OrderGoodsId) && c.Status != ShopCommissionStatus.RollBack && (siteCode == null || c.SiteCode == siteCode)).ToListAsync();
        // The full PayAmount becomes the RefundAmount, with no partial refund.
        rows.ForEach(c => (c.Status, c.RefundAmount) = (ShopCommissionStatus.RollBack, c.PayAmount));
        // Only lines with a commission rolled back in this call have their distributors cleared.
        var lineIds = rows.Select(c => c.OrderGoodsId).ToList();
        foreach (var line in await db.ShopOrderGoods.Where(g => lineIds.Contains(g.Id)).ToListAsync())
        {
            (line.FirstDistributionUserId, line.SecondDistributionUserId) = (null, null);
        }
        await db.SaveChangesAsync();
        // The count is of commission rows, not order lines, so a line with several commission rows
        // counts once per row.
        return rows.Count;
    }
}
