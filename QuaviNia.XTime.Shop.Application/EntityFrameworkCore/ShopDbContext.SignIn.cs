/*
 * Exposes sign-in rules, daily sign-in records and supplement cards; only the sign-in records get
 * extra mapping.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using QuaviNia.XTime.Shop.Domain;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

public partial class ShopDbContext
{
    /// <summary>签到规则</summary>
    public DbSet<SignInRule> SignInRules => Set<SignInRule>();

    /// <summary>签到记录</summary>
    public DbSet<UserSignIn> UserSignIns => Set<UserSignIn>();

    /// <summary>用户补签卡</summary>
    public DbSet<UserSupplementCard> UserSupplementCards => Set<UserSupplementCard>();
}

/// <summary>
/// 同一用户同一站点一天只有一条签到
/// </summary>
public class UserSignInConfiguration : IEntityTypeConfiguration<UserSignIn>
{
    /// <summary>
    /// A second sign-in for the same user, site and SignDate is rejected by the database at save.
    /// </summary>
    public void Configure(EntityTypeBuilder<UserSignIn> builder) => builder.HasIndex(s => new { s.UserId, s.SiteCode, s.SignDate }).IsUnique();
}
