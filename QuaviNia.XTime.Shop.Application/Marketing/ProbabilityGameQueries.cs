using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Common.Dto.Request;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 概率游戏两个服务共用的查询：按 id 取游戏（奖品按配置次序），及分页
/// </summary>
public static class ProbabilityGameQueries
{
    public static Task<ProbabilityGame?> FindProbabilityGameAsync(this ShopDbContext dbContext, Guid id) =>
        dbContext.ProbabilityGames.Include(g => g.Prizes.OrderBy(p => p.Sort)).FirstOrDefaultAsync(g => g.Id == id);

    public static async Task<ResponseData<PagedResultDto<T>>> PagedAsync<T>(this IQueryable<T> query, PagingBase input) =>
        ResponseData<PagedResultDto<T>>.Success(new PagedResultDto<T>(await query.CountAsync(),
            await query.Skip((input.PageIndex - 1) * input.PageSize).Take(input.PageSize).ToListAsync()));
}
