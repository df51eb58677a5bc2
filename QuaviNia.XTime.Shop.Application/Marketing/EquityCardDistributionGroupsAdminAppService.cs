/*
 * Read-only queries over promoter groups and group users, which the admin service also uses for
 * its not-found messages. Group-user lookups share one projection expression and one private
 * helper that returns the first match or a 404 result.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 权益卡推广组查询：分组详情、分组用户数，及推广员所属的分组
/// </summary>
public class EquityCardDistributionGroupsAdminAppService(ShopDbContext dbContext) : ApplicationService, IEquityCardDistributionGroupsAdminAppService
{
    /// <summary>
    /// Shared with the admin service through its static import so that both report the same
    /// messages.
    /// </summary>
    internal const string GroupNotFound = "分销组不存在";
    internal const string GroupUserNotFound = "分销组用户不存在";

    /// <summary>
    /// Kept as an expression tree so EF translates it into the SQL projection, and it can be reused
    /// across queries.
    /// </summary>
    private static readonly Expression<Func<EquityCardDistributionGroupUser, EquityCardDistributionUserGroupsDto>> ToDto = u => new EquityCardDistributionUserGroupsDto
    {
        Id = u.Id, SiteId = u.SiteId, SiteCode = u.SiteCode, UserId = u.UserId, GroupId = u.GroupId, CreateDate = u.CreationTime
    };

    /// <summary>
    /// FindAsync checks entities already tracked by the context before querying the database.
    /// </summary>
    public async Task<ResponseData<EquityCardDistributionGroupsResponseDto>> GetAsync(Guid id) =>
        await dbContext.EquityCardDistributionGroups.FindAsync(id) is { } g
            ? ResponseData<EquityCardDistributionGroupsResponseDto>.Success(new EquityCardDistributionGroupsResponseDto
            {
                Id = g.Id, SiteId = g.SiteId, SiteCode = g.SiteCode, Name = g.Name, Synopsis = g.Synopsis!, Code = g.Code, Sort = g.Sort, Status = g.Status
            })
            : ResponseData<EquityCardDistributionGroupsResponseDto>.Fail(GroupNotFound, 404);

    /// <summary>
    /// An unknown group id returns a successful count of 0, not a 404.
    /// </summary>
    public async Task<ResponseData<EquityCardDistributionUserGroupsCountResponseDto>> GetUserCountAsync(Guid groupId) =>
        ResponseData<EquityCardDistributionUserGroupsCountResponseDto>.Success(new EquityCardDistributionUserGroupsCountResponseDto
        {
            TotalCount = await dbContext.EquityCardDistributionGroupUsers.CountAsync(u => u.GroupId == groupId)
        });

    /// <summary>
    /// Oldest memberships first; a user in several groups appears once per membership, and an empty
    /// id list yields an empty result.
    /// </summary>
    public async Task<ResponseData<List<EquityCardDistributionUserGroupsDto>>> GetListAsync(List<Guid> userIds) =>
        ResponseData<List<EquityCardDistributionUserGroupsDto>>.Success(await dbContext.EquityCardDistributionGroupUsers
            .Where(u => userIds.Contains(u.UserId)).OrderBy(u => u.CreationTime).Select(ToDto).ToListAsync());

    public Task<ResponseData<EquityCardDistributionUserGroupsDto>> GetUserGroupsAsync(Guid groupUserId) => FindAsync(u => u.Id == groupUserId);

    public Task<ResponseData<EquityCardDistributionUserGroupsDto>> GetUserGroupsAsync(Guid groupUserId, Guid userId) =>
        FindAsync(u => u.Id == groupUserId && u.UserId == userId);

    /// <summary>
    /// With no ordering, a user with several memberships gets whichever row the database returns
    /// first.
    /// </summary>
    public Task<ResponseData<EquityCardDistributionUserGroupsDto>> GetUserGroupsByUserIdAsync(Guid userId) => FindAsync(u => u.UserId == userId);

    private async Task<ResponseData<EquityCardDistributionUserGroupsDto>> FindAsync(Expression<Func<EquityCardDistributionGroupUser, bool>> filter) =>
        await dbContext.EquityCardDistributionGroupUsers.Where(filter).Select(ToDto).FirstOrDefaultAsync() is { } dto
            ? ResponseData<EquityCardDistributionUserGroupsDto>.Success(dto)
            : ResponseData<EquityCardDistributionUserGroupsDto>.Fail(GroupUserNotFound, 404);
}
