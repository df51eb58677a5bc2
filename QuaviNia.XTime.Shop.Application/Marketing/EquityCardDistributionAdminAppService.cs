using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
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
        var error = user == null ? ("用户不存在", 404)
            : group == null ? (GroupNotFound, 404)
            : await dbContext.EquityCardDistributionPromoters.AnyAsync(p => p.SiteId == input.SiteId && p.UserId == user.Id) ? ("该用户已是推广员", 400)
            : default;
        if (error.Item1 != null)
        {
            return ResponseData<EquityCardDistributionPromoterCreateUpdateResponseDto>.Fail(error.Item1, error.Item2);
        }

        dbContext.EquityCardDistributionPromoters.Add(new EquityCardDistributionPromoter
        {
            Id = Guid.NewGuid(), SiteId = input.SiteId, UserId = user!.Id, Status = Status.Enable, CreationTime = DateTime.Now
        });
        AddGroupUser(input.SiteId, group!, user.Id);
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardDistributionPromoterCreateUpdateResponseDto>.Success(new EquityCardDistributionPromoterCreateUpdateResponseDto { Result = true });
    }

    public async Task<ResponseData<EquityCardDistributionPromoterCreateUpdateResponseDto>> ChangeEquityCardDistributionPromoterStatusAsync(Guid userId, EquityCardDistributionPromoterStatusChangeDto input) =>
        await dbContext.EquityCardDistributionPromoters.Where(p => p.UserId == userId).ExecuteUpdateAsync(s => s.SetProperty(p => p.Status, input.Status)) > 0
            ? ResponseData<EquityCardDistributionPromoterCreateUpdateResponseDto>.Success(new EquityCardDistributionPromoterCreateUpdateResponseDto { Result = true })
            : ResponseData<EquityCardDistributionPromoterCreateUpdateResponseDto>.Fail("推广员不存在", 404);

    // 推广统计由已支付的权益卡记录与分销关系、收益算出，待权益卡分销等级、邀请码与关系落地后补上
    public Task<ResponseData<PagedResultDto<EquityCardDistributionStatisticPageResponseDto>>> GetEquityCardDistributionStatisticPageAsync(EquityCardDistributionStatisticPageRequestDto input) =>
        throw new NotImplementedException();

    public Task<IActionResult> ExcelExportDistributionStatisticAsync(EquityCardDistributionStatisticPageRequestDto input) => throw new NotImplementedException();

    public async Task<ResponseData<EquityCardDistributionGroupsCreateResponseDto>> CreateEquityCardDistributionGroupsAsync(EquityCardDistributionGroupsCreateRequestDto input)
    {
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
        dbContext.EquityCardDistributionGroups.Remove(group);
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardDistributionGroupsDeleteResponseDto>.Success(new EquityCardDistributionGroupsDeleteResponseDto { Result = true });
    }

    public Task<ResponseData<PagedResultDto<EquityCardDistributionGroupsPageResponseDto>>> GetEquityCardDistributionGroupsPageAsync(EquityCardDistributionGroupsPageRequestDto input) =>
        Groups(input.SiteId, input.Keyword).PagedAsync(input);

    public async Task<ResponseData<List<EquityCardDistributionGroupsPageResponseDto>>> GetEquityCardDistributionGroupsListAsync(EquityCardDistributionGroupsListRequestDto input) =>
        ResponseData<List<EquityCardDistributionGroupsPageResponseDto>>.Success(await Groups(input.SiteId, null).ToListAsync());

    public Task<ResponseData<EquityCardDistributionGroupsResponseDto>> GetEquityCardDistributionGroupsAsync(Guid groupId) => groups.GetAsync(groupId);

    public async Task<ResponseData<EquityCardDistributionGroupsUserCreateResponseDto>> CreateEquityCardDistributionGroupsUserAsync(EquityCardDistributionGroupsUserCreateRequestDto input)
    {
        var userIds = input.UserIds.Distinct().ToList();
        var group = await dbContext.EquityCardDistributionGroups.FindAsync(input.GroupId);
        var error = group == null ? (GroupNotFound, 404)
            : await dbContext.EquityCardDistributionPromoters.CountAsync(p => p.SiteId == input.SiteId && userIds.Contains(p.UserId)) < userIds.Count ? ("用户不是推广员", 400)
            : await dbContext.EquityCardDistributionGroupUsers.AnyAsync(u => u.SiteId == input.SiteId && userIds.Contains(u.UserId)) ? ("用户已在分销组中", 400)
            : default;
        if (error.Item1 != null)
        {
            return ResponseData<EquityCardDistributionGroupsUserCreateResponseDto>.Fail(error.Item1, error.Item2);
        }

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

        dbContext.EquityCardDistributionGroupUsers.Remove(groupUser);
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardDistributionGroupsUserDeleteResponseDto>.Success(new EquityCardDistributionGroupsUserDeleteResponseDto { Result = true });
    }

    public async Task<ResponseData<EquityCardDistributionGroupsUserUpdateResponseDto>> UpdateEquityCardDistributionGroupsUserAsync(Guid groupUserId, EquityCardDistributionGroupsUserUpdateRequestDto input)
    {
        var groupUser = await dbContext.EquityCardDistributionGroupUsers.FirstOrDefaultAsync(u => u.Id == groupUserId && u.UserId == input.UserId);
        var group = await dbContext.EquityCardDistributionGroups.FindAsync(input.NewGroupId);
        if (groupUser == null || group == null)
        {
            return ResponseData<EquityCardDistributionGroupsUserUpdateResponseDto>.Fail(groupUser == null ? GroupUserNotFound : GroupNotFound, 404);
        }

        groupUser.GroupId = group.Id;
        groupUser.SiteCode = group.SiteCode;
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardDistributionGroupsUserUpdateResponseDto>.Success(new EquityCardDistributionGroupsUserUpdateResponseDto { Result = true });
    }

    public Task<ResponseData<PagedResultDto<EquityCardDistributionGroupsUserPageResponseDto>>> GetEquityCardDistributionGroupsUserPageAsync(EquityCardDistributionGroupsUserPageRequestDto input) =>
        (from gu in dbContext.EquityCardDistributionGroupUsers
         join u in dbContext.Users on gu.UserId equals u.Id
         where gu.SiteId == input.SiteId && gu.GroupId == input.GroupId
               && (string.IsNullOrEmpty(input.Keyword) || u.Name!.Contains(input.Keyword) || u.UserName.Contains(input.Keyword) || u.PhoneNumber!.Contains(input.Keyword))
         orderby gu.CreationTime descending
         select new EquityCardDistributionGroupsUserPageResponseDto { GroupUserId = gu.Id, UserId = gu.UserId, UserName = u.UserName, Name = u.Name, PhoneNumber = u.PhoneNumber })
        .PagedAsync(input);

    // 等级（LevelId 筛选、LevelName）与邀请数、佣金、奖励待权益卡分销等级与关系落地后补上
    public Task<ResponseData<PagedResultDto<EquityCardDistributionUserPageResponseDto>>> GetEquityCardDistributionUserPageAsync(EquityCardDistributionUserPageRequestDto input) =>
        (from p in dbContext.EquityCardDistributionPromoters
         join u in dbContext.Users on p.UserId equals u.Id
         join gu in dbContext.EquityCardDistributionGroupUsers on new { p.SiteId, p.UserId } equals new { gu.SiteId, gu.UserId } into groupUsers
         from gu in groupUsers.DefaultIfEmpty()
         join g in dbContext.EquityCardDistributionGroups on gu!.GroupId equals g.Id into userGroups
         from g in userGroups.DefaultIfEmpty()
         where p.SiteId == input.SiteId && (input.GroupId == null || gu!.GroupId == input.GroupId)
               && (string.IsNullOrEmpty(input.Keyword) || u.Name!.Contains(input.Keyword) || u.PhoneNumber!.Contains(input.Keyword))
         orderby p.CreationTime descending
         select new EquityCardDistributionUserPageResponseDto
         {
             UserId = p.UserId, UserName = u.UserName, Name = u.Name!, PhoneNumber = u.PhoneNumber!, GroupUserId = gu!.Id, GroupId = gu.GroupId, GroupName = g!.Name,
             Status = p.Status
         })
        .PagedAsync(input);

    private IQueryable<EquityCardDistributionGroupsPageResponseDto> Groups(Guid siteId, string? keyword) =>
        dbContext.EquityCardDistributionGroups
            .Where(g => g.SiteId == siteId && (string.IsNullOrEmpty(keyword) || g.Name.Contains(keyword) || g.Code.Contains(keyword)))
            .OrderBy(g => g.Sort).ThenByDescending(g => g.CreationTime)
            .Select(g => new EquityCardDistributionGroupsPageResponseDto
            {
                Id = g.Id, SiteId = g.SiteId, SiteCode = g.SiteCode, Name = g.Name, Synopsis = g.Synopsis!, Code = g.Code, Sort = g.Sort, Status = g.Status
            });

    private void AddGroupUser(Guid siteId, EquityCardDistributionGroup group, Guid userId) =>
        dbContext.EquityCardDistributionGroupUsers.Add(new EquityCardDistributionGroupUser
        {
            Id = Guid.NewGuid(), SiteId = siteId, SiteCode = group.SiteCode, UserId = userId, GroupId = group.Id, CreationTime = DateTime.Now
        });
}
