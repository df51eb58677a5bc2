using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Distribution.Dto.Admin;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Distribution;

/// <summary>
/// 分销后台：分销员（分页、审核、启停、改等级、详情）与分销分组（分页、新建、改名、删除）
/// </summary>
public class DistributionAdminAppService(ShopDbContext dbContext) : ApplicationService, IDistributionAdminAppService
{
    private const string GroupNotFound = "分销分组不存在";

    public async Task<ResponseData<PagedResultDto<DistributionGroupsUserPageResponseDto>>> GetDistributionGroupsUserPageAsync(DistributionGroupsUserPageRequestDto input)
    {
        var query = dbContext.DistributorViews().Where(v => v.SiteCode == input.SiteCode);
        if (input.GroupId.HasValue) query = query.Where(v => v.LevelId == input.GroupId);
        if (input.ReviewStatus.HasValue) query = query.Where(v => v.ReviewStatus == input.ReviewStatus);
        if (input.InviteDate.HasValue)
        {
            var from = input.InviteDate.Value.Date;
            query = query.Where(v => v.CreationTime >= from && v.CreationTime < from.AddDays(1));
        }
        if (!string.IsNullOrWhiteSpace(input.Keyword))
        {
            query = query.Where(v => v.Name!.Contains(input.Keyword) || v.UserName!.Contains(input.Keyword) || v.PhoneNumber!.Contains(input.Keyword));
        }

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

    public Task<ResponseData<CreateUpdateDistributionGroupsUserResponseDto>> UpdateStatusAsync(DistributionGroupsUserUpdateStatusDto input) =>
        ChangeDistributorAsync(input.Id, d => d.Status = input.Status);

    public Task<ResponseData<CreateUpdateDistributionGroupsUserResponseDto>> UpdateReviewStatusAsync(DistributionGroupsUserUpdateReviewStatusDto input) =>
        ChangeDistributorAsync(input.Id, d => d.ReviewStatus = input.ReviewStatus);

    public async Task<ResponseData<CreateUpdateDistributionGroupsUserResponseDto>> UpdateAsync(DistributionGroupsUserUpdateDto input)
    {
        if (!await dbContext.DistributionLevels.AnyAsync(l => l.Id == input.GroupId))
        {
            return ResponseData<CreateUpdateDistributionGroupsUserResponseDto>.Fail("分销等级不存在", 404);
        }

        return await ChangeDistributorAsync(input.Id, d =>
        {
            d.LevelId = input.GroupId;
            d.ReviewStatus = input.ReviewStatus;
        });
    }

    public async Task<ResponseData<DistributionGroupsUserDto>> SelectAsync(Guid id)
    {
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
            query = query.Where(g => g.Name.Contains(input.Keyword) || g.Code.Contains(input.Keyword));
        }

        var totalCount = await query.CountAsync();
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

    // 统计由邀请人的已支付订单与佣金记录算出；订单与佣金尚未实现，暂不提供
    public Task<ResponseData<PagedResultDto<DistributionUserStatisticsPageResponseDto>>> GetDistributionUserStatiticsInfoPageAsync(DistributionUserStatiticsInfoPageRequestDto input) =>
        throw new NotImplementedException();

    public Task<ResponseData<DistributionUserStatisticsDto>> SelectStatisticsAsync(Guid id) => throw new NotImplementedException();

    public Task<IActionResult> DistributionUserStatisticsExportAsync(DistributionUserStatiticsInfoPageRequestDto input) => throw new NotImplementedException();

    private async Task<ResponseData<CreateUpdateDistributionGroupsUserResponseDto>> ChangeDistributorAsync(Guid id, Action<Distributor> change)
    {
        var distributor = await dbContext.Distributors.FindAsync(id);
        if (distributor == null)
        {
            return ResponseData<CreateUpdateDistributionGroupsUserResponseDto>.Fail(DistributionAppService.NotFound, 404);
        }

        change(distributor);
        await dbContext.SaveChangesAsync();
        return ResponseData<CreateUpdateDistributionGroupsUserResponseDto>.Success(new CreateUpdateDistributionGroupsUserResponseDto { Result = true });
    }
}
