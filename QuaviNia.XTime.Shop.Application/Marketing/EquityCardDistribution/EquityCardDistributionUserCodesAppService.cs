/*
 * Member-side invite codes. CreateAsync finds or creates the code for the user id it is given.
 * Both reads go through UserCodeAsync without creating and answer 404 when the member has none.
 */
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 权益卡邀请码（会员端）：每个会员一个，只生成一次（再次生成答同一个码），查看自己的或某会员的
/// </summary>
public class EquityCardDistributionUserCodesAppService(ShopDbContext dbContext) : ApplicationService, IEquityCardDistributionUserCodesAppService
{
    public async Task<ResponseData<EquityCardDistributionUserCodesDto>> CreateAsync(Guid userId) =>
        EquityCardDistributionQueries.Found<EquityCardDistributionUserCodesDto>(await dbContext.UserCodeAsync(userId, true));

    /// <summary>
    /// Uses the signed-in user's id; an anonymous caller gets 401 before any query runs.
    /// </summary>
    public async Task<ResponseData<EquityCardDistributionUserCodesDto>> SelectAsync() => CurrentUser.Id is { } userId
        ? await GetByUserIdAsync(userId)
        : ResponseData<EquityCardDistributionUserCodesDto>.Fail("请先登录", 401);

    public async Task<ResponseData<EquityCardDistributionUserCodesDto>> GetByUserIdAsync(Guid userId) =>
        EquityCardDistributionQueries.Found<EquityCardDistributionUserCodesDto>(await dbContext.UserCodeAsync(userId));
}
