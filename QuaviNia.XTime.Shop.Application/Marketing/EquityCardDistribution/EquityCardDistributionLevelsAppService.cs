/*
 * Looks up a single distribution level for the member side, either by key or by name within a
 * site, and converts it to a DTO through one shared helper that answers 404 when nothing matches.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 权益卡分销等级（会员端）：按 Id 或站点下的名称查询等级
/// </summary>
public class EquityCardDistributionLevelsAppService(ShopDbContext dbContext) : ApplicationService, IEquityCardDistributionLevelsAppService
{
    public async Task<ResponseData<EquityCardDistributionLevelDto>> GetByIdAsync(Guid id) => Found(await dbContext.EquityCardDistributionLevels.FindAsync(id));

    /// <summary>
    /// Names need not be unique within a site, so ordering by CreationTime makes the
    /// earliest-created level win when several share a name.
    /// </summary>
    public async Task<ResponseData<EquityCardDistributionLevelDto>> GetByNameAsync(string name, string siteCode) =>
        Found(await dbContext.EquityCardDistributionLevels.OrderBy(l => l.CreationTime).FirstOrDefaultAsync(l => l.Name == name && l.SiteCode == siteCode));

    private static ResponseData<EquityCardDistributionLevelDto> Found(EquityCardDistributionLevel? level) => level == null
        ? ResponseData<EquityCardDistributionLevelDto>.Fail(EquityCardDistributionQueries.LevelNotFound, 404)
        : ResponseData<EquityCardDistributionLevelDto>.Success(level.ToConfigStringDto<EquityCardDistributionLevelDto>());
}
