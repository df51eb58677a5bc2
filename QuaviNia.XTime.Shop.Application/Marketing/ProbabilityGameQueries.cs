/*
 * Loads a probability game by id with its prizes ordered by Sort, which is the order Draw walks
 * when assigning probability bands.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 概率游戏两个服务共用的查询：按 id 取游戏（奖品按配置次序）
/// </summary>
public static class ProbabilityGameQueries
{
    public static Task<ProbabilityGame?> FindProbabilityGameAsync(this ShopDbContext dbContext, Guid id) =>
        dbContext.ProbabilityGames.Include(g => g.Prizes.OrderBy(p => p.Sort)).FirstOrDefaultAsync(g => g.Id == id);
}
