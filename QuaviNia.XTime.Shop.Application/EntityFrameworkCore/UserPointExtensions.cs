/*
 * Keeps the points ledger: the balance is summed from entries on every call, and
 * AddUserPointsAsync reads that balance to stamp the before and after values on each new entry.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

/// <summary>
/// 积分账：余额由流水算出（未过期的获得减去全部消耗），记账时写入变化前后的积分
/// </summary>
public static class UserPointExtensions
{
    public static async Task<int> GetUserPointsAsync(this ShopDbContext dbContext, Guid userId, string siteCode)
    {
        var now = DateTime.Now;
        // Negative entries always count; positive ones count until EndTime passes, or forever when
        // EndTime is null. Example: +100 expired, +50 live and -30 give 20.
        var total = await dbContext.UserPoints
            .Where(p => p.UserId == userId && p.SiteCode == siteCode && (p.AddPoints < 0 || p.EndTime == null || p.EndTime > now))
            .SumAsync(p => p.AddPoints);
        // Expired grants can push the raw sum below zero, so it is clamped to 0.
        return Math.Max(total, 0);
    }

    /// <summary>
    /// 记一笔积分（points 为负即消耗）；消耗超过余额时返回 null，不记账。调用方负责 SaveChangesAsync
    /// </summary>
    public static async Task<UserPoint?> AddUserPointsAsync(this ShopDbContext dbContext, Guid userId, string siteCode, int points,
        PointSource source, string? synopsis, DateTime? endTime = null)
    {
        var oldPoints = await dbContext.GetUserPointsAsync(userId, siteCode);
        // Example: a balance of 20 with points -30 would give -10, so nothing is added.
        if (oldPoints + points < 0) return null;
        // Only grants keep an expiry, and spending entries get a null EndTime. The balance is
        // queried from the database, so entries added earlier in the same unsaved unit are not
        // counted.
        var entry = new UserPoint
        {
            Id = Guid.NewGuid(), SiteCode = siteCode, UserId = userId, AddPoints = points, OldPoints = oldPoints,
            NewPoints = oldPoints + points, Synopsis = synopsis, Source = source, CreateTime = DateTime.Now,
            EndTime = points > 0 ? endTime : null
        };
        dbContext.UserPoints.Add(entry);
        return entry;
    }
}
