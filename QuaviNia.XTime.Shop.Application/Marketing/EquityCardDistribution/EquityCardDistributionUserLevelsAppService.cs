/*
 * Returns a member's distribution level after re-evaluating it. The site is found first,
 * EvaluateLevelAsync updates the tracked level row, the change is saved, and the stored row is
 * read back and mapped.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 会员的权益卡分销等级：在会员所在站点（已评定等级或邀请关系所在）按其邀请与被邀请会员的购卡重新评定后返回
/// </summary>
public class EquityCardDistributionUserLevelsAppService(ShopDbContext dbContext) : ApplicationService, IEquityCardDistributionUserLevelsAppService
{
    public async Task<ResponseData<EquityCardDistributionUserLevelsDto>> GetByUserIdAsync(Guid userId)
    {
        // The site comes from the member's level row if there is one, or else from any
        // relationship where the member is invitee or inviter. With several matching rows, the
        // first one returned is used, with no explicit order.
        var siteCode = await dbContext.EquityCardDistributionUserLevels.Where(u => u.UserId == userId).Select(u => u.SiteCode).FirstOrDefaultAsync()
                       ?? await dbContext.EquityCardDistributionUserRelationships.Where(r => r.UserId == userId || r.InviterId == userId).Select(r => r.SiteCode).FirstOrDefaultAsync();
        // No site, or no level on that site, gives a 404, and nothing is saved in that case.
        if (siteCode == null || await dbContext.EvaluateLevelAsync(userId, siteCode) == null)
        {
            return ResponseData<EquityCardDistributionUserLevelsDto>.Fail(EquityCardDistributionQueries.LevelNotFound, 404);
        }

        await dbContext.SaveChangesAsync();
        // A non-null level means EvaluateLevelAsync either kept a matching row or added one that
        // was just saved, so FirstAsync finds it.
        var row = await dbContext.EquityCardDistributionUserLevels.FirstAsync(u => u.UserId == userId && u.SiteCode == siteCode);
        return ResponseData<EquityCardDistributionUserLevelsDto>.Success(row.MapTo<EquityCardDistributionUserLevelsDto>());
    }
}
