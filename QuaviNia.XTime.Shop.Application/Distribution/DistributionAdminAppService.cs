/*
 * Admin service for distributors, distribution groups and distributor statistics on a site.
 * Distributor lists and details read the DistributorViews projection, filtered by Distributors.
 * Edits load the Distributor entity through ChangeDistributorAsync, which applies one change and
 * saves. Statistics for a page, a single distributor or an export all go through StatisticsAsync.
 * It loads invitees, their paid total orders and commissions for the whole batch in three queries,
 * then groups them in memory per distributor.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Common.Enum;
using QuaviNia.XTime.Shop.Distribution.Dto.Admin;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Distribution;

/// <summary>
/// 分销后台：分销员（分页、审核、启停、改等级、详情）、分销分组（分页、新建、改名、删除）与分销员统计（分页、详情、导出）
/// </summary>
public class DistributionAdminAppService(ShopDbContext dbContext) : ApplicationService, IDistributionAdminAppService
{
    private const string GroupNotFound = "分销分组不存在";

    public async Task<ResponseData<PagedResultDto<DistributionGroupsUserPageResponseDto>>> GetDistributionGroupsUserPageAsync(DistributionGroupsUserPageRequestDto input)
    {
        // Site, level and keyword filters come from the shared helper; review status and invite
        // day are added only when given.
        var query = Distributors(input.SiteCode, input.GroupId, input.Keyword);
        if (input.ReviewStatus.HasValue) query = query.Where(v => v.ReviewStatus == input.ReviewStatus);
        if (input.InviteDate.HasValue)
        {
            // The invite date covers its whole calendar day: a value at 14:00 matches creation
            // times from that day's midnight up to, but not including, the next midnight.
            var from = input.InviteDate.Value.Date;
            query = query.Where(v => v.CreationTime >= from && v.CreationTime < from.AddDays(1));
        }

        // The count runs on the filtered query before paging; PageIndex starts at 1.
        var totalCount = await query.CountAsync();
        var items = await query.OrderByDescending(v => v.CreationTime)
            .Skip((input.PageIndex - 1) * input.PageSize).Take(input.PageSize)
            .Select(v => new DistributionGroupsUserPageResponseDto
            {
                GroupUserId = v.Id, UserId = v.UserId, UserName = v.UserName!, Name = v.Name!, GroupName = v.LevelName!, PhoneNumber = v.PhoneNumber!,
                InviteName = v.InviterName, CreateDate = v.CreationTime, ReviewStatus = v.ReviewStatus, Status = v.Status
            })
            .ToListAsync();
        return ResponseData<PagedResultDto<DistributionGroupsUserPageResponseDto>>.Success(new PagedResultDto<DistributionGroupsUserPageResponseDto>(totalCount, items));
    }

    /// <summary>
    /// Only the enabled state changes; review status and level stay as they are.
    /// </summary>
    public Task<ResponseData<CreateUpdateDistributionGroupsUserResponseDto>> UpdateStatusAsync(DistributionGroupsUserUpdateStatusDto input) =>
        ChangeDistributorAsync(input.Id, d => d.Status = input.Status);

    /// <summary>
    /// Only the review status changes.
    /// </summary>
    public Task<ResponseData<CreateUpdateDistributionGroupsUserResponseDto>> UpdateReviewStatusAsync(DistributionGroupsUserUpdateReviewStatusDto input) =>
        ChangeDistributorAsync(input.Id, d => d.ReviewStatus = input.ReviewStatus);

    public async Task<ResponseData<CreateUpdateDistributionGroupsUserResponseDto>> UpdateAsync(DistributionGroupsUserUpdateDto input)
    {
        // input.GroupId is checked against DistributionLevels and stored as the level; a missing
        // level stops the call before the distributor is loaded.
        if (!await dbContext.DistributionLevels.AnyAsync(l => l.Id == input.GroupId))
        {
            return ResponseData<CreateUpdateDistributionGroupsUserResponseDto>.Fail("分销等级不存在", 404);
        }

        // The level and the review status are set together and saved once.
        return await ChangeDistributorAsync(input.Id, d =>
        {
            d.LevelId = input.GroupId;
            d.ReviewStatus = input.ReviewStatus;
        });
    }

    public async Task<ResponseData<DistributionGroupsUserDto>> SelectAsync(Guid id)
    {
        // The detail reads the view, so the level name and inviter fields come with it; a missing
        // level id is sent as Guid.Empty.
        var v = await dbContext.DistributorViews().FirstOrDefaultAsync(v => v.Id == id);
        return v == null
            ? ResponseData<DistributionGroupsUserDto>.Fail(DistributionAppService.NotFound, 404)
            : ResponseData<DistributionGroupsUserDto>.Success(new DistributionGroupsUserDto
            {
                Id = v.Id, UserId = v.UserId, Name = v.Name!, GroupId = v.LevelId ?? Guid.Empty, GroupName = v.LevelName!, PhoneNumber = v.PhoneNumber!,
                InviterName = v.InviterName, InviterPhone = v.InviterPhone, ReviewStatus = v.ReviewStatus, CreateDate = v.CreationTime
            });
    }

    public async Task<ResponseData<PagedResultDto<DistributionGroupsPageResponseDto>>> GetDistributionGroupsPageAsync(DistributionGroupsPageRequestDto input)
    {
        var query = dbContext.DistributionGroups.Where(g => g.SiteCode == input.SiteCode);
        if (!string.IsNullOrWhiteSpace(input.Keyword))
        {
            // The keyword matches either the group name or the group code.
            query = query.Where(g => g.Name.Contains(input.Keyword) || g.Code.Contains(input.Keyword));
        }

        var totalCount = await query.CountAsync();
        // Groups are ordered by Sort ascending, with ties broken by newest first.
        var items = await query.OrderBy(g => g.Sort).ThenByDescending(g => g.CreationTime)
            .Skip((input.PageIndex - 1) * input.PageSize).Take(input.PageSize)
            .Select(g => new DistributionGroupsPageResponseDto { GroupId = g.Id, Name = g.Name })
            .ToListAsync();
        return ResponseData<PagedResultDto<DistributionGroupsPageResponseDto>>.Success(new PagedResultDto<DistributionGroupsPageResponseDto>(totalCount, items));
    }

    public async Task<ResponseData<CreateUpdateDistributionGroupsResponseDto>> CreateAsync(DistributionGroupCreateRequestDto input)
    {
        dbContext.DistributionGroups.Add(new DistributionGroup
        {
            Id = Guid.NewGuid(), SiteCode = input.SiteCode, Name = input.Name, Code = input.Code, Synopsis = input.Synopsis, Sort = input.Sort,
            Status = input.Status, CreationTime = DateTime.Now
        });
        await dbContext.SaveChangesAsync();
        return ResponseData<CreateUpdateDistributionGroupsResponseDto>.Success(new CreateUpdateDistributionGroupsResponseDto { Result = true });
    }

    public async Task<ResponseData<CreateUpdateDistributionGroupsResponseDto>> UpdateDistributionGroupsAsync(Guid groupId, DistributionGroupsUpdateRequestDto input)
    {
        var group = await dbContext.DistributionGroups.FindAsync(groupId);
        if (group == null)
        {
            return ResponseData<CreateUpdateDistributionGroupsResponseDto>.Fail(GroupNotFound, 404);
        }

        // Only the name is changed here.
        group.Name = input.Name;
        await dbContext.SaveChangesAsync();
        return ResponseData<CreateUpdateDistributionGroupsResponseDto>.Success(new CreateUpdateDistributionGroupsResponseDto { Result = true });
    }

    public async Task<ResponseData<CreateUpdateDistributionGroupsResponseDto>> DeleteDistributionGroupsAsync(Guid groupId)
    {
        var group = await dbContext.DistributionGroups.FindAsync(groupId);
        if (group == null)
        {
            return ResponseData<CreateUpdateDistributionGroupsResponseDto>.Fail(GroupNotFound, 404);
        }

        dbContext.DistributionGroups.Remove(group);
        await dbContext.SaveChangesAsync();
        return ResponseData<CreateUpdateDistributionGroupsResponseDto>.Success(new CreateUpdateDistributionGroupsResponseDto { Result = true });
    }

    public async Task<ResponseData<PagedResultDto<DistributionUserStatisticsPageResponseDto>>> GetDistributionUserStatiticsInfoPageAsync(DistributionUserStatiticsInfoPageRequestDto input)
    {
        // This ordered query is shared by the page and the export.
        var query = StatisticsQuery(input);
        // Statistics are worked out only for the distributors on this page; the total comes from a
        // separate count on the same query.
        var views = await query.Skip((input.PageIndex - 1) * input.PageSize).Take(input.PageSize).ToListAsync();
        var items = (await StatisticsAsync(views)).Select(ToPageRow).ToList();
        return ResponseData<PagedResultDto<DistributionUserStatisticsPageResponseDto>>.Success(new PagedResultDto<DistributionUserStatisticsPageResponseDto>(await query.CountAsync(), items));
    }

    public async Task<ResponseData<DistributionUserStatisticsDto>> SelectStatisticsAsync(Guid id)
    {
        // Statistics for a single distributor reuse the batch method with a one-item list.
        var v = await dbContext.DistributorViews().FirstOrDefaultAsync(v => v.Id == id);
        return v == null
            ? ResponseData<DistributionUserStatisticsDto>.Fail(DistributionAppService.NotFound, 404)
            : ResponseData<DistributionUserStatisticsDto>.Success((await StatisticsAsync([v]))[0]);
    }

    /// <summary>
    /// The export covers every matching distributor with no paging and uses the page-row shape.
    /// </summary>
    public async Task<IActionResult> DistributionUserStatisticsExportAsync(DistributionUserStatiticsInfoPageRequestDto input) =>
        ExcelExport.File((await StatisticsAsync(await StatisticsQuery(input).ToListAsync())).Select(ToPageRow), "分销员统计");

    private IQueryable<DistributorView> StatisticsQuery(DistributionUserStatiticsInfoPageRequestDto input) =>
        Distributors(input.SiteCode, input.GroupId, input.Keyword).OrderByDescending(v => v.CreationTime);

    // 站点下的分销员，按等级与关键字（姓名、用户名、手机号）筛选
    private IQueryable<DistributorView> Distributors(string siteCode, Guid? levelId, string? keyword) =>
        dbContext.DistributorViews().Where(v => v.SiteCode == siteCode && (levelId == null || v.LevelId == levelId)
            && (string.IsNullOrWhiteSpace(keyword) || v.Name!.Contains(keyword) || v.UserName!.Contains(keyword) || v.PhoneNumber!.Contains(keyword)));

    // 每个分销员的统计：各层下级人数（其中审核通过、审核中的分销员数）、下级已支付订单数与金额、未回退的佣金合计（均为商品佣金）
    private async Task<List<DistributionUserStatisticsDto>> StatisticsAsync(List<DistributorView> views)
    {
        // The site is taken from the first view, since each caller's views come from one
        // site-filtered query. An empty list leaves it null, so the queries find nothing and the
        // result is empty.
        var site = views.FirstOrDefault()?.SiteCode;
        var userIds = views.Select(v => v.UserId).ToList();
        // Invitees are relationship rows whose inviter is one of these users. Review is the
        // invitee's own distributor review status, or null when the invitee is not a distributor.
        var members = await dbContext.DistributionUserRelationships.Where(r => r.SiteCode == site && userIds.Contains(r.InviterId))
            .Select(r => new
            {
                r.InviterId, r.UserId,
                Review = dbContext.Distributors.Where(d => d.SiteCode == r.SiteCode && d.UserId == r.UserId).Select(d => (ReviewStatus?)d.ReviewStatus).FirstOrDefault()
            }).ToListAsync();
        // An invitee of several listed distributors is queried only once.
        var memberIds = members.Select(m => m.UserId).Distinct().ToList();
        // Only paid total orders of the invitees on the site count toward the order figures.
        var orders = await dbContext.ShopTotalOrders.Where(t => t.SiteCode == site && t.PaymentStatus == PaymentStatus.Paid && memberIds.Contains(t.UserId))
            .Select(t => new { t.UserId, t.TotalPayMoney }).ToListAsync();
        // Rolled-back commissions are left out of income.
        var commissions = await dbContext.ShopDistributionCommissions.Where(c => c.SiteCode == site && userIds.Contains(c.UserId) && c.Status != ShopCommissionStatus.RollBack)
            .Select(c => new { c.UserId, c.Commission }).ToListAsync();
        return views.Select(v =>
        {
            // Example: a distributor with three invitees, one approved and one pending, gets
            // TotalInvitedCount 3, TotalSuccessInvitedCount 1 and TotalTransInvitedCount 1; the
            // third invitee, not a distributor, counts only in the total.
            var mine = members.Where(m => m.InviterId == v.UserId).ToList();
            var bought = orders.Where(o => mine.Any(m => m.UserId == o.UserId)).ToList();
            // The same sum fills both total income and goods income.
            var income = commissions.Where(c => c.UserId == v.UserId).Sum(c => c.Commission);
            return new DistributionUserStatisticsDto
            {
                GroupUserId = v.Id, UserId = v.UserId, UserName = v.UserName!, Name = v.Name!, GroupName = v.LevelName!, PhoneNumber = v.PhoneNumber!,
                CreateDate = v.CreationTime, InviterName = v.InviterName, TotalInvitedCount = mine.Count,
                TotalSuccessInvitedCount = mine.Count(m => m.Review == ReviewStatus.Approved), TotalTransInvitedCount = mine.Count(m => m.Review == ReviewStatus.Pending),
                TotalIncome = income, TotalGoodsIncome = income, TotalOrderCount = bought.Count, TotalOrderAmount = bought.Sum(o => o.TotalPayMoney)
            };
        }).ToList();
    }

    /// <summary>
    /// The page and export row keeps the counts and money but drops the creation date, inviter name
    /// and goods income.
    /// </summary>
    private static DistributionUserStatisticsPageResponseDto ToPageRow(DistributionUserStatisticsDto s) => new()
    {
        GroupUserId = s.GroupUserId, UserId = s.UserId, UserName = s.UserName, Name = s.Name, GroupName = s.GroupName, PhoneNumber = s.PhoneNumber,
        TotalInvitedCount = s.TotalInvitedCount, TotalSuccessInvitedCount = s.TotalSuccessInvitedCount, TotalTransInvitedCount = s.TotalTransInvitedCount,
        TotalIncome = s.TotalIncome, TotalOrderCount = s.TotalOrderCount, TotalOrderAmount = s.TotalOrderAmount
    };

    private async Task<ResponseData<CreateUpdateDistributionGroupsUserResponseDto>> ChangeDistributorAsync(Guid id, Action<Distributor> change)
    {
        // The lookup uses the distributor row id, not the user id.
        var distributor = await dbContext.Distributors.FindAsync(id);
        if (distributor == null)
        {
            return ResponseData<CreateUpdateDistributionGroupsUserResponseDto>.Fail(DistributionAppService.NotFound, 404);
        }

        // The caller's change runs on the tracked entity, so the save below stores it.
        change(distributor);
        await dbContext.SaveChangesAsync();
        return ResponseData<CreateUpdateDistributionGroupsUserResponseDto>.Success(new CreateUpdateDistributionGroupsUserResponseDto { Result = true });
    }
}
