/*
 * Admin access to invite codes. Create and select go through the shared UserCodeAsync, with
 * creation only when none exists. The two GetAsync overloads read cache items from the distributed
 * cache and fill a miss from the database.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.CacheItems.Admin;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using Volo.Abp.Application.Services;
using Volo.Abp.Caching;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 权益卡邀请码后台：为会员生成（只生成一次）、按会员查询；按会员或邀请码查询的缓存项经分布式缓存读取（没有的不缓存）
/// </summary>
public class EquityCardDistributionUserCodesAdminAppService(ShopDbContext dbContext, IDistributedCache<EquityCardDistributionUserCodesCacheItems> cache)
    : ApplicationService, IEquityCardDistributionUserCodesAdminAppService
{
    public async Task<ResponseData<EquityCardDistributionUserCodesDto>> CreateAsync(Guid userId) =>
        EquityCardDistributionQueries.Found<EquityCardDistributionUserCodesDto>(await dbContext.UserCodeAsync(userId, true));

    public async Task<ResponseData<EquityCardDistributionUserCodesDto>> SelectAsync(Guid userId) =>
        EquityCardDistributionQueries.Found<EquityCardDistributionUserCodesDto>(await dbContext.UserCodeAsync(userId));

    /// <summary>
    /// The "user:" and "code:" prefixes keep a user id and an invite code from sharing a cache
    /// entry. When the member has no code, the factory yields null.
    /// </summary>
    public async Task<EquityCardDistributionUserCodesCacheItems> GetAsync(Guid userId) =>
        (await cache.GetOrAddAsync($"user:{userId}", async () => (await dbContext.UserCodeAsync(userId))?.MapTo<EquityCardDistributionUserCodesCacheItems>()))!;

    /// <summary>
    /// Looks the code up across all users by its value. Creating a code does not write to this
    /// cache, so the first read for a key fills it.
    /// </summary>
    public async Task<EquityCardDistributionUserCodesCacheItems> GetAsync(string inviteCode) =>
        (await cache.GetOrAddAsync($"code:{inviteCode}", async () =>
            (await dbContext.EquityCardDistributionUserCodes.FirstOrDefaultAsync(c => c.Code == inviteCode))?.MapTo<EquityCardDistributionUserCodesCacheItems>()))!;
}
