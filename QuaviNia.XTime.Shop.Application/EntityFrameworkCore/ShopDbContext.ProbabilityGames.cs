/*
 * Exposes games, prizes and play records; prizes belong to games, and records are indexed for
 * per-user lookups.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using QuaviNia.XTime.Shop.Domain;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public partial class ShopDbContext
{
    /// <summary>
    /// 概率游戏
    /// </summary>
    public DbSet<ProbabilityGame> ProbabilityGames => Set<ProbabilityGame>();

    /// <summary>
    /// 概率游戏奖品
    /// </summary>
    public DbSet<ProbabilityGamePrize> ProbabilityGamePrizes => Set<ProbabilityGamePrize>();

    /// <summary>
    /// 概率游戏记录
    /// </summary>
    public DbSet<ProbabilityGameRecord> ProbabilityGameRecords => Set<ProbabilityGameRecord>();
}

/// <summary>
/// 游戏的奖品随游戏保存（编辑时整组替换），记录按游戏与用户查询
/// </summary>
public class ProbabilityGameConfiguration : IEntityTypeConfiguration<ProbabilityGame>, IEntityTypeConfiguration<ProbabilityGameRecord>
{
    /// <summary>
    /// Prizes link by GameId with no navigation back to the game.
    /// </summary>
    public void Configure(EntityTypeBuilder<ProbabilityGame> builder) =>
        builder.HasMany(g => g.Prizes).WithOne().HasForeignKey(p => p.GameId);

    /// <summary>
    /// The index serves finding one user's records for one game.
    /// </summary>
    public void Configure(EntityTypeBuilder<ProbabilityGameRecord> builder) => builder.HasIndex(r => new { r.GameId, r.UserId });
}
