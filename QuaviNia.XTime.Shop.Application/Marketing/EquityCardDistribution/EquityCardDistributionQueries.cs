/*
 * Shared helpers for equity card distribution. ProgressAsync counts a member's direct invitees and
 * the money they paid for cards. The condition helpers compare that progress with a level's
 * thresholds. LevelAsync picks the highest matching level, and EvaluateLevelAsync writes it into
 * the member's level row without saving. UserCodeAsync finds or creates the member's invite code,
 * and Found wraps the result as a response.
 */
using System.Security.Cryptography;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Distribution;
using QuaviNia.XTime.Shop.Distribution.Dto.Admin;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 会员在站点下的分销进度：直接邀请的会员购卡金额、直接邀请人数、其中已购卡人数
/// </summary>
internal record EquityCardDistributionProgress(decimal Sell, int Customers, int Distributors);

/// <summary>
/// 权益卡分销共用：等级配置、会员进度与等级评定、邀请码
/// </summary>
internal static class EquityCardDistributionQueries
{
    public const string LevelNotFound = "分销等级不存在";

    /// <summary>
    /// A level with no config, or one that ReadConfig returns null for, gets an empty config DTO,
    /// so callers can reach Condition directly.
    /// </summary>
    public static DistributionLevelConfigDto ReadConfig(this EquityCardDistributionLevel level) =>
        (level.Config == null ? null : DistributionLevelsAdminAppService.ReadConfig(level.Config)) ?? new DistributionLevelConfigDto();

    /// <summary>
    /// 映射为配置仍是 JSON 字符串的 DTO（MapTo 把字符串配置读作对象，故多包一层字符串）
    /// </summary>
    public static T ToConfigStringDto<T>(this EquityCardDistributionLevel level) => level.MapTo<T>(new { Config = JsonSerializer.Serialize(level.Config) });

    /// <summary>
    /// 自 since 起的进度：直接邀请（Layer 1）的会员数、其中已购卡的人数、他们已支付的购卡金额（不计 without 这条记录）
    /// </summary>
    public static async Task<EquityCardDistributionProgress> ProgressAsync(this ShopDbContext db, Guid userId, string siteCode, DateTime since, Guid? without = null)
    {
        // Kept as an IQueryable rather than loaded, so it serves as a subquery in the sales query
        // and as the source of two count queries.
        var invitees = db.EquityCardDistributionUserRelationships.Where(r => r.SiteCode == siteCode && r.InviterId == userId && r.Layer == 1 && r.CreateDate >= since);
        var sold = await db.EquityCardRecords.Where(r => r.SiteCode == siteCode && r.PayStatus == PaymentStatus.Paid && r.Id != without && !r.IsDeleted && invitees.Any(i => i.UserId == r.UserId))
            .Select(r => r.Money ?? 0).ToListAsync();
        // Money is summed in memory after a null Money has become 0. Both counts run as separate
        // queries over the same invitee filter. Example: three invitees, two flagged IsBuyCard,
        // with paid records of 99 and 199, gives (298, 3, 2).
        return new EquityCardDistributionProgress(sold.Sum(), await invitees.CountAsync(), await invitees.CountAsync(i => i.IsBuyCard));
    }

    /// <summary>
    /// 升级条件中还差的人数（拉新客户、招募分销两项中差得多的）
    /// </summary>
    public static int Need(this LevelConditionDto? c, EquityCardDistributionProgress p) => c == null ? 0
        : Math.Max(0, Math.Max(c.IsCustomer ? c.CustomerCount - p.Customers : 0, c.IsDistribution ? c.DistributionCount - p.Distributors : 0));

    /// <summary>
    /// A null condition counts as reached. Each enabled part must be met, and disabled parts are
    /// ignored. Example: IsSell with SellMoney 500 plus IsCustomer with CustomerCount 3, checked
    /// against (600, 2, 0), fails on customers.
    /// </summary>
    public static bool Reached(this LevelConditionDto? c, EquityCardDistributionProgress p) => c == null ||
        (!c.IsSell || p.Sell >= c.SellMoney) && (!c.IsCustomer || p.Customers >= c.CustomerCount) && (!c.IsDistribution || p.Distributors >= c.DistributionCount);

    /// <summary>
    /// 会员在站点下应有的等级（不计 without 这条记录）：默认等级或已达条件的等级中排序最大者；没有等级为 null
    /// </summary>
    public static async Task<EquityCardDistributionLevel?> LevelAsync(this ShopDbContext db, Guid userId, string siteCode, Guid? without = null)
    {
        // DateTime.MinValue lets the date filter pass every relationship, so the level rests on
        // all-time progress.
        var progress = await db.ProgressAsync(userId, siteCode, DateTime.MinValue, without);
        // Highest Sort comes first, and among equal Sort values the earliest created comes first.
        // FirstOrDefault therefore takes the top-ranked level that qualifies.
        var levels = await db.EquityCardDistributionLevels.Where(l => l.SiteCode == siteCode).OrderByDescending(l => l.Sort).ThenBy(l => l.CreationTime).ToListAsync();
        // A default level qualifies whatever the progress, so a default ranked above a reached
        // level wins. With no levels at all, the result is null.
        return levels.FirstOrDefault(l => l.IsDefault || l.ReadConfig().Condition.Reached(progress));
    }

    /// <summary>
    /// 重新评定会员在站点下的等级并记入会员等级；返回现等级（没有等级为 null），调用方保存
    /// </summary>
    public static async Task<EquityCardDistributionLevel?> EvaluateLevelAsync(this ShopDbContext db, Guid userId, string siteCode)
    {
        // No without is passed, so every paid record counts.
        var level = await db.LevelAsync(userId, siteCode);
        var row = await db.EquityCardDistributionUserLevels.FirstOrDefaultAsync(u => u.UserId == userId && u.SiteCode == siteCode);
        // The row changes only when a level exists and differs from the stored one. When no level
        // qualifies, an existing row keeps its old level, so CreateDate marks the last change of
        // level.
        if (level != null && row?.DistributionLevelId != level.Id)
        {
            // A new row is only added to the context; the caller's SaveChangesAsync persists it.
            if (row == null) db.EquityCardDistributionUserLevels.Add(row = new EquityCardDistributionUserLevel { Id = Guid.NewGuid(), SiteCode = siteCode, UserId = userId });
            row.DistributionLevelId = level.Id;
            row.CreateDate = DateTime.Now;
        }
        return level;
    }

    /// <summary>
    /// 会员的邀请码；create 时没有则生成一个全局唯一的并保存
    /// </summary>
    public static async Task<EquityCardDistributionUserCode?> UserCodeAsync(this ShopDbContext db, Guid userId, bool create = false)
    {
        var code = await db.EquityCardDistributionUserCodes.FirstOrDefaultAsync(c => c.UserId == userId);
        if (code != null || !create) return code;
        string value;
        // Draws 8 characters from a 32-symbol alphabet, which gives 32^8 (about 1.1 trillion)
        // possible codes. It redraws while any stored code already equals the value.
        do value = RandomNumberGenerator.GetString("ABCDEFGHJKLMNPQRSTUVWXYZ23456789", 8);
        while (await db.EquityCardDistributionUserCodes.AnyAsync(c => c.Code == value));
        db.EquityCardDistributionUserCodes.Add(code = new EquityCardDistributionUserCode
        {
            Id = Guid.NewGuid(), UserId = userId, Code = value, Status = Status.Enable, CreationTime = DateTime.Now
        });
        // Unlike EvaluateLevelAsync, this method saves by itself, and that also saves any other
        // pending changes in the same context.
        await db.SaveChangesAsync();
        return code;
    }

    /// <summary>
    /// A null code becomes a 404 Fail; otherwise the code is mapped to the requested DTO type.
    /// </summary>
    public static ResponseData<T> Found<T>(EquityCardDistributionUserCode? code) =>
        code == null ? ResponseData<T>.Fail("邀请码不存在", 404) : ResponseData<T>.Success(code.MapTo<T>());
}
