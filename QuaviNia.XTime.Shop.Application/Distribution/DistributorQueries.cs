/*
 * Builds one composable query that flattens each distributor with its user, its level and its
 * direct inviter into a DistributorView row, for callers to filter, sort and page. Every join is a
 * left join, so a distributor still appears when its user, level or inviter is missing, with those
 * fields null. The inviter comes from the Layer 1 relationship for the same site and user, and
 * JoinAsync admits only one such relationship per site.
 */
using QuaviNia.XTime.Common.Enum;
using QuaviNia.XTime.Shop.EntityFrameworkCore;

namespace QuaviNia.XTime.Shop.Distribution;

/// <summary>
/// 分销员及其用户、等级、直属邀请人的一行（后台与用户端的分销员列表、详情共用）
/// </summary>
public class DistributorView
{
    public Guid Id { get; init; }
    public string SiteCode { get; init; } = null!;
    public Guid UserId { get; init; }
    public string? UserName { get; init; }
    public string? Name { get; init; }
    public string? PhoneNumber { get; init; }
    public Guid? LevelId { get; init; }
    public string? LevelName { get; init; }
    public string? InviterName { get; init; }
    public string? InviterPhone { get; init; }
    public ReviewStatus ReviewStatus { get; init; }
    public Status Status { get; init; }
    public DateTime CreationTime { get; init; }
}

public static class DistributorQueries
{
    public static IQueryable<DistributorView> DistributorViews(this ShopDbContext db) =>
        from d in db.Distributors
        join u in db.Users on d.UserId equals u.Id into users
        from u in users.DefaultIfEmpty()
        join l in db.DistributionLevels on d.LevelId equals (Guid?)l.Id into levels
        from l in levels.DefaultIfEmpty()
        join r in db.DistributionUserRelationships.Where(r => r.Layer == 1) on new { d.SiteCode, d.UserId } equals new { r.SiteCode, r.UserId } into inviters
        from r in inviters.DefaultIfEmpty()
        join i in db.Users on r!.InviterId equals i.Id into inviterUsers
        from i in inviterUsers.DefaultIfEmpty()
        select new DistributorView
        {
            // Name and InviterName both come from the users' Name fields, not their UserName.
            Id = d.Id, SiteCode = d.SiteCode, UserId = d.UserId, UserName = u!.UserName, Name = u.Name, PhoneNumber = u.PhoneNumber, LevelId = d.LevelId,
            LevelName = l!.Name, InviterName = i!.Name, InviterPhone = i.PhoneNumber, ReviewStatus = d.ReviewStatus, Status = d.Status,
            CreationTime = d.CreationTime
        };
}
