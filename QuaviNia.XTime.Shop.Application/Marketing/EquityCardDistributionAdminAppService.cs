/*
 * Admin operations for equity-card promoters, promoter groups and group membership, plus promotion
 * statistics. Writes go through the shared db context and are persisted by a single SaveChanges
 * per call, so related rows, such as a promoter and its group membership, are stored together. The
 * read side is built from composable queries: Promoters joins each promoter to its user and
 * optional group, Sold limits earnings to direct (layer 1) sales, and SiteCodes maps a site id to
 * the site codes stored on its groups. Statistics and the promoter page combine these queries
 * before paging.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Identity;
using static QuaviNia.XTime.Shop.Marketing.EquityCardDistributionGroupsAdminAppService;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 权益卡推广后台：推广员（添加、启停、分页）、推广组（增删改查）与推广组用户（加入、换组、移出、分页）
/// </summary>
public class EquityCardDistributionAdminAppService(ShopDbContext dbContext, IEquityCardDistributionGroupsAdminAppService groups)
    : ApplicationService, IEquityCardDistributionAdminAppService
{
    public async Task<ResponseData<EquityCardDistributionPromoterCreateUpdateResponseDto>> AddEquityCardDistributionPromoterAsync(EquityCardDistributionPromoterCreateDto input)
    {
        var user = await dbContext.Users.FirstOrDefaultAsync(u => u.PhoneNumber == input.Mobile);
        var group = await dbContext.EquityCardDistributionGroups.FindAsync(input.GroupId);
        // Checks run in order and the first failure wins: unknown phone number, then unknown
        // group, then user already a promoter in this site. The default tuple has a null message
        // and means no error.
        var error = user == null ? ("用户不存在", 404)
            : group == null ? (GroupNotFound, 404)
            : await dbContext.EquityCardDistributionPromoters.AnyAsync(p => p.SiteId == input.SiteId && p.UserId == user.Id) ? ("该用户已是推广员", 400)
            : default;
        if (error.Item1 != null)
        {
            return ResponseData<EquityCardDistributionPromoterCreateUpdateResponseDto>.Fail(error.Item1, error.Item2);
        }

        // user and group are non-null here because the checks above returned early otherwise.
        dbContext.EquityCardDistributionPromoters.Add(new EquityCardDistributionPromoter
        {
            Id = Guid.NewGuid(), SiteId = input.SiteId, UserId = user!.Id, Status = Status.Enable, CreationTime = DateTime.Now
        });
        // The membership is only added to the context, so the SaveChanges below stores the
        // promoter and the group user together or not at all.
        AddGroupUser(input.SiteId, group!, user.Id);
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardDistributionPromoterCreateUpdateResponseDto>.Success(new EquityCardDistributionPromoterCreateUpdateResponseDto { Result = true });
    }

    /// <summary>
    /// ExecuteUpdateAsync runs as one database update without loading or tracking rows, so no
    /// SaveChanges is needed. It matches on user id only, so every promoter row of that user
    /// changes; zero rows updated gives 404.
    /// </summary>
    public async Task<ResponseData<EquityCardDistributionPromoterCreateUpdateResponseDto>> ChangeEquityCardDistributionPromoterStatusAsync(Guid userId, EquityCardDistributionPromoterStatusChangeDto input) =>
        await dbContext.EquityCardDistributionPromoters.Where(p => p.UserId == userId).ExecuteUpdateAsync(s => s.SetProperty(p => p.Status, input.Status)) > 0
            ? ResponseData<EquityCardDistributionPromoterCreateUpdateResponseDto>.Success(new EquityCardDistributionPromoterCreateUpdateResponseDto { Result = true })
            : ResponseData<EquityCardDistributionPromoterCreateUpdateResponseDto>.Fail("推广员不存在", 404);

    // 推广统计：推广员经直接邀请售出的每张已支付权益卡一行（收益记录），按日期、分组、关键字（推广员姓名、手机号）筛选
    public Task<ResponseData<PagedResultDto<EquityCardDistributionStatisticPageResponseDto>>> GetEquityCardDistributionStatisticPageAsync(EquityCardDistributionStatisticPageRequestDto input) =>
        Statistics(input).PagedAsync(input);

    /// <summary>
    /// Uses the same query as the statistics page but without paging, so every matching row is
    /// exported.
    /// </summary>
    public async Task<IActionResult> ExcelExportDistributionStatisticAsync(EquityCardDistributionStatisticPageRequestDto input) =>
        ExcelExport.File(await Statistics(input).ToListAsync(), "权益卡推广统计");

    public async Task<ResponseData<EquityCardDistributionGroupsCreateResponseDto>> CreateEquityCardDistributionGroupsAsync(EquityCardDistributionGroupsCreateRequestDto input)
    {
        // Fields are stored as given, with no check against existing groups.
        dbContext.EquityCardDistributionGroups.Add(new EquityCardDistributionGroup
        {
            Id = Guid.NewGuid(), SiteId = input.SiteId, SiteCode = input.SiteCode, Name = input.Name, Synopsis = input.Synopsis, Code = input.Code, Sort = input.Sort,
            Status = input.Status, CreationTime = DateTime.Now
        });
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardDistributionGroupsCreateResponseDto>.Success(new EquityCardDistributionGroupsCreateResponseDto { Result = true });
    }

    public async Task<ResponseData<EquityCardDistributionGroupsUpdateResponseDto>> UpdateEquityCardDistributionGroupsAsync(Guid groupId, EquityCardDistributionGroupsUpdateRequestDto input)
    {
        var group = await dbContext.EquityCardDistributionGroups.FindAsync(groupId);
        if (group == null)
        {
            return ResponseData<EquityCardDistributionGroupsUpdateResponseDto>.Fail(GroupNotFound, 404);
        }

        // Only the name can change here; a null name keeps the current one and the other input
        // fields are ignored.
        group.Name = input.Name ?? group.Name;
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardDistributionGroupsUpdateResponseDto>.Success(new EquityCardDistributionGroupsUpdateResponseDto { Result = true });
    }

    public async Task<ResponseData<EquityCardDistributionGroupsDeleteResponseDto>> DeleteEquityCardDistributionGroupsAsync(Guid groupId)
    {
        var group = await dbContext.EquityCardDistributionGroups.FindAsync(groupId);
        if (group == null)
        {
            return ResponseData<EquityCardDistributionGroupsDeleteResponseDto>.Fail(GroupNotFound, 404);
        }

        // 分组删除时其用户一并移出
        dbContext.EquityCardDistributionGroupUsers.RemoveRange(dbContext.EquityCardDistributionGroupUsers.Where(u => u.GroupId == groupId));
        // Group users and the group are marked for removal first and deleted by the one
        // SaveChanges below; promoter rows stay in place.
        dbContext.EquityCardDistributionGroups.Remove(group);
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardDistributionGroupsDeleteResponseDto>.Success(new EquityCardDistributionGroupsDeleteResponseDto { Result = true });
    }

    /// <summary>
    /// Paged form of the group query, filtered by keyword on name or code.
    /// </summary>
    public Task<ResponseData<PagedResultDto<EquityCardDistributionGroupsPageResponseDto>>> GetEquityCardDistributionGroupsPageAsync(EquityCardDistributionGroupsPageRequestDto input) =>
        Groups(input.SiteId, input.Keyword).PagedAsync(input);

    /// <summary>
    /// Lists every group of the site, ordered like the page but without keyword filtering or
    /// paging.
    /// </summary>
    public async Task<ResponseData<List<EquityCardDistributionGroupsPageResponseDto>>> GetEquityCardDistributionGroupsListAsync(EquityCardDistributionGroupsListRequestDto input) =>
        ResponseData<List<EquityCardDistributionGroupsPageResponseDto>>.Success(await Groups(input.SiteId, null).ToListAsync());

    /// <summary>
    /// Delegates to the group query service, which returns 404 for an unknown id.
    /// </summary>
    public Task<ResponseData<EquityCardDistributionGroupsResponseDto>> GetEquityCardDistributionGroupsAsync(Guid groupId) => groups.GetAsync(groupId);

    public async Task<ResponseData<EquityCardDistributionGroupsUserCreateResponseDto>> CreateEquityCardDistributionGroupsUserAsync(EquityCardDistributionGroupsUserCreateRequestDto input)
    {
        // Duplicates are removed first so the promoter count below can be compared with the number
        // of distinct ids.
        var userIds = input.UserIds.Distinct().ToList();
        var group = await dbContext.EquityCardDistributionGroups.FindAsync(input.GroupId);
        // All-or-nothing checks. For example, ids [A, A, B] become [A, B]; if only A is a
        // promoter, the count 1 < 2 fails the whole request. If any id already has a group user in
        // the site, the request fails as well. An empty list passes both checks and adds nothing.
        var error = group == null ? (GroupNotFound, 404)
            : await dbContext.EquityCardDistributionPromoters.CountAsync(p => p.SiteId == input.SiteId && userIds.Contains(p.UserId)) < userIds.Count ? ("用户不是推广员", 400)
            : await dbContext.EquityCardDistributionGroupUsers.AnyAsync(u => u.SiteId == input.SiteId && userIds.Contains(u.UserId)) ? ("用户已在分销组中", 400)
            : default;
        if (error.Item1 != null)
        {
            return ResponseData<EquityCardDistributionGroupsUserCreateResponseDto>.Fail(error.Item1, error.Item2);
        }

        // Each id gets its own row in the same group, and all of them are saved together.
        userIds.ForEach(userId => AddGroupUser(input.SiteId, group!, userId));
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardDistributionGroupsUserCreateResponseDto>.Success(new EquityCardDistributionGroupsUserCreateResponseDto { Result = true });
    }

    public async Task<ResponseData<EquityCardDistributionGroupsUserDeleteResponseDto>> DeleteEquityCardDistributionGroupsUserAsync(Guid groupUserId)
    {
        var groupUser = await dbContext.EquityCardDistributionGroupUsers.FindAsync(groupUserId);
        if (groupUser == null)
        {
            return ResponseData<EquityCardDistributionGroupsUserDeleteResponseDto>.Fail(GroupUserNotFound, 404);
        }

        // Only the membership row is removed; the user remains a promoter.
        dbContext.EquityCardDistributionGroupUsers.Remove(groupUser);
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardDistributionGroupsUserDeleteResponseDto>.Success(new EquityCardDistributionGroupsUserDeleteResponseDto { Result = true });
    }

    public async Task<ResponseData<EquityCardDistributionGroupsUserUpdateResponseDto>> UpdateEquityCardDistributionGroupsUserAsync(Guid groupUserId, EquityCardDistributionGroupsUserUpdateRequestDto input)
    {
        // The row must match both the group-user id and the given user id, otherwise it counts as
        // not found.
        var groupUser = await dbContext.EquityCardDistributionGroupUsers.FirstOrDefaultAsync(u => u.Id == groupUserId && u.UserId == input.UserId);
        var group = await dbContext.EquityCardDistributionGroups.FindAsync(input.NewGroupId);
        if (groupUser == null || group == null)
        {
            // When both lookups fail, the missing group user is the error that is reported.
            return ResponseData<EquityCardDistributionGroupsUserUpdateResponseDto>.Fail(groupUser == null ? GroupUserNotFound : GroupNotFound, 404);
        }

        groupUser.GroupId = group.Id;
        // The site code follows the new group so that the row stays consistent with its group;
        // SiteId is left unchanged.
        groupUser.SiteCode = group.SiteCode;
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardDistributionGroupsUserUpdateResponseDto>.Success(new EquityCardDistributionGroupsUserUpdateResponseDto { Result = true });
    }

    /// <summary>
    /// Keyword matches display name, user name or phone number; newest memberships come first.
    /// </summary>
    public Task<ResponseData<PagedResultDto<EquityCardDistributionGroupsUserPageResponseDto>>> GetEquityCardDistributionGroupsUserPageAsync(EquityCardDistributionGroupsUserPageRequestDto input) =>
        (from gu in dbContext.EquityCardDistributionGroupUsers
         join u in dbContext.Users on gu.UserId equals u.Id
         where gu.SiteId == input.SiteId && gu.GroupId == input.GroupId
               && (string.IsNullOrEmpty(input.Keyword) || u.Name!.Contains(input.Keyword) || u.UserName.Contains(input.Keyword) || u.PhoneNumber!.Contains(input.Keyword))
         orderby gu.CreationTime descending
         select new EquityCardDistributionGroupsUserPageResponseDto { GroupUserId = gu.Id, UserId = gu.UserId, UserName = u.UserName, Name = u.Name, PhoneNumber = u.PhoneNumber })
        .PagedAsync(input);

    // 等级为推广员在站点下评定的分销等级；总邀请、总返利、总奖励由其直接邀请售出的收益汇总（SQLite 不能汇总 decimal，取出本页后再算）
    public async Task<ResponseData<PagedResultDto<EquityCardDistributionUserPageResponseDto>>> GetEquityCardDistributionUserPageAsync(EquityCardDistributionUserPageRequestDto input)
    {
        // codes stays an unexecuted query, so the Contains below becomes a subquery inside the
        // same SQL statement.
        var codes = SiteCodes(input.SiteId);
        // Left joins keep promoters with no level, whose level name comes back null. A LevelId
        // filter drops those rows, and a promoter with level rows under several of the site's
        // codes appears once per row.
        var page = await (from x in Promoters(input.SiteId, input.GroupId, input.Keyword)
                join ul in dbContext.EquityCardDistributionUserLevels.Where(l => codes.Contains(l.SiteCode)) on x.P.UserId equals ul.UserId into userLevels
                from ul in userLevels.DefaultIfEmpty()
                join l in dbContext.EquityCardDistributionLevels on ul!.DistributionLevelId equals l.Id into levels
                from l in levels.DefaultIfEmpty()
                where input.LevelId == null || ul!.DistributionLevelId == input.LevelId
                orderby x.P.CreationTime descending
                select new EquityCardDistributionUserPageResponseDto
                {
                    UserId = x.P.UserId, UserName = x.U.UserName, Name = x.U.Name!, PhoneNumber = x.U.PhoneNumber!, LevelName = l!.Name, GroupUserId = x.Gu!.Id,
                    GroupId = x.Gu!.GroupId, GroupName = x.G!.Name, Status = x.P.Status
                })
            .PagedAsync(input);
        // UserId is always filled from the promoter row above, so Value cannot fail here.
        var userIds = page.Data!.Items.Select(i => i.UserId!.Value).ToList();
        // Totals are computed only for the users on the current page, with one earnings query for
        // the whole page.
        var sold = await Sold(input.SiteId).Where(e => userIds.Contains(e.UserId)).ToListAsync();
        foreach (var item in page.Data.Items)
        {
            // For example, earnings with commissions 19.9 and 10 and bonuses 5+0 and 5+20 give
            // count 2, commission 29.9 and bonus 30.
            var mine = sold.Where(e => e.UserId == item.UserId).ToList();
            (item.TotalInvitedCount, item.TotalInvitedCommission, item.TotalInvitedBonus) = (mine.Count, mine.Sum(e => e.Commission), mine.Sum(e => e.InvitedBonus + e.LevelBonus));
        }
        return page;
    }

    /// <summary>
    /// The inner join to Sold means a promoter with no direct sales produces no rows. The buyer is
    /// left-joined, so a missing user gives empty buyer fields.
    /// </summary>
    private IQueryable<EquityCardDistributionStatisticPageResponseDto> Statistics(EquityCardDistributionStatisticPageRequestDto input) =>
        from x in Promoters(input.SiteId, input.GroupId, input.Keyword)
        join e in Sold(input.SiteId) on x.P.UserId equals e.UserId
        join b in dbContext.Users on e.BuyerUserId equals b.Id into buyers
        from b in buyers.DefaultIfEmpty()
        where (input.StartTime == null || e.CreationTime >= input.StartTime) && (input.EndTime == null || e.CreationTime.Date <= input.EndTime)
        orderby e.CreationTime descending
        select new EquityCardDistributionStatisticPageResponseDto
        {
            // The start bound compares the full timestamp, but the end bound compares only the
            // date part, so the whole end day is included.
            Date = e.CreationTime, DistributionUserName = x.U.Name!, DistributionUserPhoneNum = x.U.PhoneNumber!, BuyCardUserName = b!.Name!, BuyCardUserPhoneNum = b.PhoneNumber!,
            Commission = e.Commission, InvitedBonus = e.InvitedBonus, LevelBonus = e.LevelBonus, GroupName = x.G!.Name
        };

    // 站点下的推广员及其用户、所在分组，按分组与关键字（姓名、手机号）筛选
    private IQueryable<PromoterRow> Promoters(Guid siteId, Guid? groupId, string? keyword) =>
        from p in dbContext.EquityCardDistributionPromoters
        join u in dbContext.Users on p.UserId equals u.Id
        join gu in dbContext.EquityCardDistributionGroupUsers on new { p.SiteId, p.UserId } equals new { gu.SiteId, gu.UserId } into groupUsers
        from gu in groupUsers.DefaultIfEmpty()
        join g in dbContext.EquityCardDistributionGroups on gu!.GroupId equals g.Id into userGroups
        from g in userGroups.DefaultIfEmpty()
        where p.SiteId == siteId && (groupId == null || gu!.GroupId == groupId)
              && (string.IsNullOrEmpty(keyword) || u.Name!.Contains(keyword) || u.PhoneNumber!.Contains(keyword))
        select new PromoterRow { P = p, U = u, Gu = gu, G = g };

    // 站点（按 SiteId）在收益、等级里用的站点编码，取自站点的推广组
    private IQueryable<string> SiteCodes(Guid siteId) => dbContext.EquityCardDistributionGroups.Where(g => g.SiteId == siteId).Select(g => g.SiteCode);

    // 站点下经直接邀请（Layer 1）售出权益卡的收益记录
    private IQueryable<EquityCardDistributionEarning> Sold(Guid siteId)
    {
        var codes = SiteCodes(siteId);
        return dbContext.EquityCardDistributionEarnings.Where(e => e.Layer == 1 && codes.Contains(e.SiteCode));
    }

    /// <summary>
    /// A named type rather than an anonymous one, so the joined row can be returned from Promoters
    /// and composed into other queries. Gu and G are null when the promoter has no group user.
    /// </summary>
    private sealed class PromoterRow
    {
        public EquityCardDistributionPromoter P { get; init; } = null!;
        public IdentityUser U { get; init; } = null!;
        public EquityCardDistributionGroupUser? Gu { get; init; }
        public EquityCardDistributionGroup? G { get; init; }
    }

    /// <summary>
    /// Groups are ordered by Sort ascending, then newest first within the same Sort.
    /// </summary>
    private IQueryable<EquityCardDistributionGroupsPageResponseDto> Groups(Guid siteId, string? keyword) =>
        dbContext.EquityCardDistributionGroups
            .Where(g => g.SiteId == siteId && (string.IsNullOrEmpty(keyword) || g.Name.Contains(keyword) || g.Code.Contains(keyword)))
            .OrderBy(g => g.Sort).ThenByDescending(g => g.CreationTime)
            .Select(g => new EquityCardDistributionGroupsPageResponseDto
            {
                Id = g.Id, SiteId = g.SiteId, SiteCode = g.SiteCode, Name = g.Name, Synopsis = g.Synopsis!, Code = g.Code, Sort = g.Sort, Status = g.Status
            });

    /// <summary>
    /// Only stages the row in the context; the caller's SaveChanges persists it. The site code is
    /// copied from the group.
    /// </summary>
    private void AddGroupUser(Guid siteId, EquityCardDistributionGroup group, Guid userId) =>
        dbContext.EquityCardDistributionGroupUsers.Add(new EquityCardDistributionGroupUser
        {
            Id = Guid.NewGuid(), SiteId = siteId, SiteCode = group.SiteCode, UserId = userId, GroupId = group.Id, CreationTime = DateTime.Now
        });
}
