/*
 * Records who invited whom on each site as a closure table. There is one row for every ancestor
 * and descendant pair, and Layer gives their distance, so Layer 1 is the direct inviter. Both
 * create endpoints go through JoinAsync: the first uses the signed-in user, the second takes the
 * user id from input. JoinAsync resolves the inviter from an enabled code and refuses a user who
 * already has an inviter on the site or an inviter inside the user's own subtree. It then links
 * the user's whole subtree under the inviter's whole chain. GetPageAsync lists only the signed-in
 * user's direct invitees.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Distribution.Dto;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Distribution;

/// <summary>
/// 邀请关系：凭邀请码加入邀请人之下（不能是自己或自己的下级，每个站点只有一个上级），及查看自己的直属下级
/// </summary>
public class DistributionUserRelationshipAppService(ShopDbContext dbContext) : ApplicationService, IDistributionUserRelationshipAppService
{
    public async Task<ResponseData<PagedResultDto<DistributionUserRelationshipPageResponseDto>>> GetPageAsync(DistributionUserRelationshipPageRequestDto input)
    {
        if (CurrentUser.Id is not { } userId)
        {
            return ResponseData<PagedResultDto<DistributionUserRelationshipPageResponseDto>>.Fail(DistributionAppService.SignInFirst, 401);
        }

        // The inviter's name is read once and copied into every row; it is null when the user row
        // is missing.
        var inviterName = (await dbContext.Users.FindAsync(userId))?.UserName;
        // Layer 1 limits the list to direct invitees, and the left join keeps relationships whose
        // user row is missing.
        var query = from r in dbContext.DistributionUserRelationships
            where r.SiteCode == input.SiteCode && r.InviterId == userId && r.Layer == 1
            join u in dbContext.Users on r.UserId equals u.Id into users
            from u in users.DefaultIfEmpty()
            select new { r, u };
        if (!string.IsNullOrWhiteSpace(input.Keyword))
        {
            // The keyword matches either the invitee's UserName or Name.
            query = query.Where(x => x.u!.UserName.Contains(input.Keyword) || x.u.Name!.Contains(input.Keyword));
        }

        return await query.OrderByDescending(x => x.r.CreationTime)
            .Select(x => new DistributionUserRelationshipPageResponseDto
            {
                Id = x.r.Id, UserId = x.r.UserId, UserName = x.u!.UserName, InviterId = userId, InviterName = inviterName!, Layer = x.r.Layer,
                CreateDate = x.r.CreationTime
            })
            .PagedAsync(input);
    }

    /// <summary>
    /// The two create paths differ only in where the user id comes from.
    /// </summary>
    public async Task<ResponseData<DistributionUserRelationshipCreateResponseDto>> CreateUserRelationshipAsync(CreateUserRelationshipRequestDto input) =>
        CurrentUser.Id is { } userId
            ? await JoinAsync(input.siteCode, userId, input.inviterCode)
            : ResponseData<DistributionUserRelationshipCreateResponseDto>.Fail(DistributionAppService.SignInFirst, 401);

    public Task<ResponseData<DistributionUserRelationshipCreateResponseDto>> CreateFunctionAsync(DistributionUserRelationshipCreateRequestDto input) =>
        JoinAsync(input.siteCode, input.userId, input.inviterCode);

    // 用户（连同其下级）接到邀请人（连同其各级上级）之下：为每对上下级写一条关系，层级相加
    private async Task<ResponseData<DistributionUserRelationshipCreateResponseDto>> JoinAsync(string siteCode, Guid userId, string inviterCode)
    {
        // Code lookup ignores the site; an unknown or disabled code both give 404.
        var inviterId = await dbContext.DistributionUserCodes.Where(c => c.Code == inviterCode && c.Status == Status.Enable)
            .Select(c => (Guid?)c.UserId).FirstOrDefaultAsync();
        if (inviterId == null)
        {
            return ResponseData<DistributionUserRelationshipCreateResponseDto>.Fail("邀请码不存在", 404);
        }

        var relationships = dbContext.DistributionUserRelationships.Where(r => r.SiteCode == siteCode);
        // Any row on this site with the user as UserId means the user already has an inviter here,
        // which keeps one direct inviter per user per site.
        if (await relationships.AnyAsync(r => r.UserId == userId))
        {
            return ResponseData<DistributionUserRelationshipCreateResponseDto>.Fail("已有上级，不能再次加入", 400);
        }

        // The user's descendants with their distances, plus the user itself at Layer 0, form the
        // subtree being attached.
        var below = await relationships.Where(r => r.InviterId == userId).Select(r => new { r.UserId, r.Layer }).ToListAsync();
        below.Add(new { UserId = userId, Layer = 0 });
        // An inviter inside that subtree would close a loop. Example: A invited B, then A uses B's
        // code; B is in A's subtree, so the join is refused.
        if (below.Any(b => b.UserId == inviterId))
        {
            return ResponseData<DistributionUserRelationshipCreateResponseDto>.Fail("不能加入自己或自己下级的邀请", 400);
        }

        // The inviter's ancestors with their distances, plus the inviter itself at Layer 0, form
        // the chain to attach under.
        var above = await relationships.Where(r => r.UserId == inviterId).Select(r => new { r.InviterId, r.Layer }).ToListAsync();
        above.Add(new { InviterId = inviterId.Value, Layer = 0 });
        // One row is added for every subtree member and chain member pair, so a subtree of 2 under
        // a chain of 2 adds 4 rows.
        dbContext.DistributionUserRelationships.AddRange(from b in below
            from a in above
            select new DistributionUserRelationship
            {
                Id = Guid.NewGuid(), SiteCode = siteCode, UserId = b.UserId, InviterId = a.InviterId, Layer = b.Layer + a.Layer + 1, CreationTime = DateTime.Now
            });
        // All new rows are written in one SaveChangesAsync.
        await dbContext.SaveChangesAsync();
        return ResponseData<DistributionUserRelationshipCreateResponseDto>.Success(new DistributionUserRelationshipCreateResponseDto { Result = true });
    }
}
