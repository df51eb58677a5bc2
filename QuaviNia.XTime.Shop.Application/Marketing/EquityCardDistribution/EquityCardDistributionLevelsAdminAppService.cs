/*
 * Back-office setup of equity-card distribution levels within a site. Reads map a level to a
 * response DTO, and a missing level answers 404. Create and update both end in SaveAsync.
 * SaveAsync refuses a name already used by another level of the same site. When the saved level is
 * the default, SaveAsync clears the default flag on the site's other levels in the same save, so
 * at most one default remains.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 权益卡分销等级设置：站点下的等级（名称唯一，只有一个默认等级），分页、新建、编辑、删除、按 Id 或站点下的名称查询
/// </summary>
public class EquityCardDistributionLevelsAdminAppService(ShopDbContext dbContext) : ApplicationService, IEquityCardDistributionLevelsAdminAppService
{
    public async Task<ResponseData<PagedResultDto<EquityCardDistributionLevelsPageResponseDto>>> GetPageAsync(EquityCardDistributionLevelsPageRequestDto input)
    {
        var query = dbContext.EquityCardDistributionLevels.Where(l => l.SiteCode == input.SiteCode);
        if (!string.IsNullOrWhiteSpace(input.Keyword))
        {
            query = query.Where(l => l.Name.Contains(input.Keyword));
        }

        // Levels are ordered by Sort, and among equal Sort values the newest comes first.
        return await query.OrderBy(l => l.Sort).ThenByDescending(l => l.CreationTime)
            .Select(l => l.ToConfigStringDto<EquityCardDistributionLevelsPageResponseDto>()).PagedAsync(input);
    }

    public async Task<ResponseData<EquityCardDistributionLevelResponseDto>> GetAsync(Guid id) =>
        Found(await dbContext.EquityCardDistributionLevels.FindAsync(id));

    public async Task<ResponseData<EquityCardsDistributionLevelCreateResponseDto>> CreateAsync(EquityCardsDistributionLevelCreateRequestDto input)
    {
        // The new Id and creation time are supplied along with the input fields.
        var level = input.MapTo<EquityCardDistributionLevel>(new { Id = Guid.NewGuid(), CreationTime = DateTime.Now });
        // The level is added to the context only after the name check passes, so a refused create
        // leaves nothing tracked.
        if (await SaveAsync(level, true) is { } refused)
        {
            return ResponseData<EquityCardsDistributionLevelCreateResponseDto>.Fail(refused);
        }
        return ResponseData<EquityCardsDistributionLevelCreateResponseDto>.Success(new EquityCardsDistributionLevelCreateResponseDto { Result = true });
    }

    public async Task<ResponseData<EquityCardsDistributionLevelUpdateResponseDto>> UpdateAsync(Guid id, EquityCardsDistributionLevelUpdateRequestDto input)
    {
        var level = await dbContext.EquityCardDistributionLevels.FindAsync(id);
        if (level == null)
        {
            return ResponseData<EquityCardsDistributionLevelUpdateResponseDto>.Fail(EquityCardDistributionQueries.LevelNotFound, 404);
        }

        // 未给名称时保留原名称
        dbContext.Entry(level).CurrentValues.SetValues(input.MapTo<EquityCardDistributionLevel>(new { level.Id, level.SiteCode, level.CreationTime, Name = input.Name ?? level.Name }));
        // The level is already tracked, so SaveAsync is told not to add it again.
        return await SaveAsync(level, false) is { } refused
            ? ResponseData<EquityCardsDistributionLevelUpdateResponseDto>.Fail(refused)
            : ResponseData<EquityCardsDistributionLevelUpdateResponseDto>.Success(new EquityCardsDistributionLevelUpdateResponseDto { Result = true });
    }

    public async Task<ResponseData<EquityCardsDistributionLevelDeleteResponseDto>> DeleteAsync(Guid id)
    {
        var level = await dbContext.EquityCardDistributionLevels.FindAsync(id);
        if (level == null)
        {
            return ResponseData<EquityCardsDistributionLevelDeleteResponseDto>.Fail(EquityCardDistributionQueries.LevelNotFound, 404);
        }

        dbContext.EquityCardDistributionLevels.Remove(level);
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardsDistributionLevelDeleteResponseDto>.Success(new EquityCardsDistributionLevelDeleteResponseDto { Result = true });
    }

    /// <summary>
    /// If several levels match, the earliest created one is returned.
    /// </summary>
    public async Task<ResponseData<EquityCardDistributionLevelResponseDto>> GetByNameAsync(string name, string siteCode) =>
        Found(await dbContext.EquityCardDistributionLevels.OrderBy(l => l.CreationTime).FirstOrDefaultAsync(l => l.Name == name && l.SiteCode == siteCode));

    private static ResponseData<EquityCardDistributionLevelResponseDto> Found(EquityCardDistributionLevel? level) => level == null
        ? ResponseData<EquityCardDistributionLevelResponseDto>.Fail(EquityCardDistributionQueries.LevelNotFound, 404)
        : ResponseData<EquityCardDistributionLevelResponseDto>.Success(level.MapTo<EquityCardDistributionLevelResponseDto>());

    // 同站点名称不能重复（返回拒绝的提示）；设为默认等级时，同站点其他等级取消默认
    private async Task<string?> SaveAsync(EquityCardDistributionLevel level, bool added)
    {
        // Excluding the level itself lets an update keep its own name without being refused.
        var others = dbContext.EquityCardDistributionLevels.Where(l => l.SiteCode == level.SiteCode && l.Id != level.Id);
        if (await others.AnyAsync(l => l.Name == level.Name))
        {
            return "等级名称已存在";
        }

        // Example: when level B is saved as default while level A is the default, A is set to
        // false and both are written by the same SaveChangesAsync.
        if (level.IsDefault)
        {
            (await others.Where(l => l.IsDefault).ToListAsync()).ForEach(l => l.IsDefault = false);
        }
        if (added) dbContext.EquityCardDistributionLevels.Add(level);
        await dbContext.SaveChangesAsync();
        return null;
    }
}
