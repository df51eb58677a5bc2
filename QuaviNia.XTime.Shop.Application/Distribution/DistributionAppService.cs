/*
 * Lets a signed-in user apply to become a distributor on a site and read back their own
 * distributor record. CreateAsync refuses a second application for the same site and user.
 * Otherwise it stores a pending, enabled distributor whose level is the site's default level, when
 * the site has one. SelectAsync reads through the shared DistributorViews query. Both methods
 * answer 401 when no user is signed in, and the other distribution services reuse the sign-in
 * message constant.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Common.Enum;
using QuaviNia.XTime.Shop.Distribution.Dto;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Distribution;

/// <summary>
/// 分销（用户端）：申请成为分销员（取站点默认等级，待审核）与查看自己的分销员信息
/// </summary>
public class DistributionAppService(ShopDbContext dbContext) : ApplicationService, IDistributionAppService
{
    public const string NotFound = "分销员不存在";

    public const string SignInFirst = "请先登录";

    public async Task<ResponseData<CreateUpdateDistributionGroupsUserResponseDto>> CreateAsync(DistributionGroupUserCreateRequestDto input)
    {
        if (CurrentUser.Id is not { } userId)
        {
            return ResponseData<CreateUpdateDistributionGroupsUserResponseDto>.Fail(SignInFirst, 401);
        }
        // The duplicate check is per site, so the same user can apply once on each site.
        if (await dbContext.Distributors.AnyAsync(d => d.SiteCode == input.SiteCode && d.UserId == userId))
        {
            return ResponseData<CreateUpdateDistributionGroupsUserResponseDto>.Fail("已申请成为分销员", 400);
        }

        // The level lookup casts to Guid?, so a site without a default level stores a null LevelId
        // rather than an empty Guid.
        dbContext.Distributors.Add(new Distributor
        {
            Id = Guid.NewGuid(), SiteCode = input.SiteCode, UserId = userId, ReviewStatus = ReviewStatus.Pending, Status = Status.Enable,
            LevelId = await dbContext.DistributionLevels.Where(l => l.SiteCode == input.SiteCode && l.IsDefault).Select(l => (Guid?)l.Id).FirstOrDefaultAsync(),
            CreationTime = DateTime.Now
        });
        await dbContext.SaveChangesAsync();
        return ResponseData<CreateUpdateDistributionGroupsUserResponseDto>.Success(new CreateUpdateDistributionGroupsUserResponseDto { Result = true });
    }

    public async Task<ResponseData<DistributionGroupsUserDto>> SelectAsync()
    {
        if (CurrentUser.Id is not { } userId)
        {
            return ResponseData<DistributionGroupsUserDto>.Fail(SignInFirst, 401);
        }

        // There is no site filter, so a user with distributor rows on several sites gets the
        // newest row by CreationTime.
        var v = await dbContext.DistributorViews().Where(v => v.UserId == userId).OrderByDescending(v => v.CreationTime).FirstOrDefaultAsync();
        // A missing level comes back as an empty Guid in GroupId, and the other fields copied from
        // left-joined data may be null.
        return v == null
            ? ResponseData<DistributionGroupsUserDto>.Fail(NotFound, 404)
            : ResponseData<DistributionGroupsUserDto>.Success(new DistributionGroupsUserDto
            {
                Id = v.Id, UserId = v.UserId, Name = v.Name!, GroupId = v.LevelId ?? Guid.Empty, GroupName = v.LevelName!, PhoneNumber = v.PhoneNumber!,
                InviterName = v.InviterName!, InviterPhone = v.InviterPhone!, ReviewStatus = v.ReviewStatus, CreateDate = v.CreationTime
            });
    }
}
