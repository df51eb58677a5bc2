/*
 * Records daily sign-ins per user and site and pays rule-based prizes. Each public method loads
 * the user's sign-in dates for the site as a set, and streaks are measured by walking back day by
 * day from an end day. A normal sign-in adds today's row, matches the site's rules to the new
 * streak, and credits points or adds supplement cards. It then commits everything with one
 * SaveChangesAsync. A supplement sign-in spends one card on a past day and pays nothing.
 */
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Shop.Dto.ShopSignIn;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Shop;

/// <summary>
/// 签到服务：每日签到按连续天数与规则发放奖品（积分记入积分账，补签卡记入用户补签卡），签到信息、月签到、消耗补签卡补签
/// </summary>
public class ShopSignInAppService(ShopDbContext dbContext) : ApplicationService, IShopSignInAppService
{
    /// <summary>签到所得积分的有效期（年）</summary>
    private const int PointsValidYears = 1;

    /// <summary>在此天数内到期的积分算作将过期积分</summary>
    private const int WillExpireDays = 30;

    private const string NotSignedIn = "请先登录";

    /// <summary>
    /// 签到：今天只能签一次；连续天数等于规则天数（循环的规则为其倍数）时发放该规则的奖品
    /// </summary>
    public async Task<ResponseData<List<ShopSignInResponseDto>>> ShopSignInAsync(ShopSignInRequestDto input)
    {
        if (CurrentUser.Id is not Guid userId) return ResponseData<List<ShopSignInResponseDto>>.Fail(NotSignedIn, 401);
        var today = DateTime.Today;
        var days = await SignDaysAsync(userId, input.SiteCode);
        // Dates are stored at midnight (Today or .Date), so a set lookup with DateTime.Today finds
        // today's row.
        if (days.Contains(today)) return ResponseData<List<ShopSignInResponseDto>>.Fail("今日已签到");

        AddSignIn(userId, input.SiteCode, today, false);
        // The row is only tracked, not saved yet; adding today to the set lets Streak see it
        // without another query.
        days.Add(today);
        var count = Streak(days, today);
        // Because && binds tighter than ||, a rule matches when the streak equals its Days or, if
        // the rule loops, is a multiple of it; Days > 0 keeps zero out of the modulo. At a streak
        // of 14, a looping 7-day rule matches and a plain one does not. Prizes of the same type
        // from all matching rules are summed, e.g. 5 + 5 points gives one entry of 10.
        var prizes = (await RulesAsync(input.SiteCode))
            .Where(r => r.Days > 0 && (r.Days == count || r.IsLoop && count % r.Days == 0))
            .SelectMany(r => Prizes(r).SignInPrizes)
            .GroupBy(p => p.Prize)
            .Select(g => new ShopSignInResponseDto { PrizeType = g.Key, Count = g.Sum(p => p.Count) })
            .ToList();
        foreach (var prize in prizes)
        {
            // Every prize type other than Points is counted as supplement cards.
            if (prize.PrizeType == SignInPrizeType.Points)
                await dbContext.AddUserPointsAsync(userId, input.SiteCode, prize.Count, PointSource.SignIn, $"连续签到{count}天", today.AddYears(PointsValidYears));
            else
                (await CardsAsync(userId, input.SiteCode)).Count += prize.Count;
        }

        // One save commits the tracked sign-in row and card changes together.
        await dbContext.SaveChangesAsync();
        return ResponseData<List<ShopSignInResponseDto>>.Success(prizes);
    }

    public async Task<ResponseData<GetSignInfoResponseDto>> GetSignInfoAsync(string SiteCode)
    {
        if (CurrentUser.Id is not Guid userId) return ResponseData<GetSignInfoResponseDto>.Fail(NotSignedIn, 401);
        var today = DateTime.Today;
        var days = await SignDaysAsync(userId, SiteCode);
        var total = await dbContext.GetUserPointsAsync(userId, SiteCode);
        // Points count as expiring when they are still valid now and end within 30 days.
        var (now, soon) = (DateTime.Now, DateTime.Now.AddDays(WillExpireDays));
        var expiring = await dbContext.UserPoints
            .Where(p => p.UserId == userId && p.SiteCode == SiteCode && p.AddPoints > 0 && p.EndTime > now && p.EndTime <= soon)
            .SumAsync(p => p.AddPoints);
        // Before today's sign-in the streak counts from yesterday, so two days ending yesterday
        // show 2, not 0. Expiring grants are capped at the balance, so 80 expiring with 50 left
        // shows 50.
        return ResponseData<GetSignInfoResponseDto>.Success(new GetSignInfoResponseDto
        {
            TotalPoints = total,
            SupplementCards = (await CardsAsync(userId, SiteCode)).Count,
            ContinueCount = Streak(days, days.Contains(today) ? today : today.AddDays(-1)),
            WillExpiredPoint = Math.Min(expiring, total),
            IsSign = days.Contains(today),
            SignInRules = (await RulesAsync(SiteCode))
                .Select(r => new SignInRules { Name = r.Name, Synopsis = r.Synopsis!, Days = r.Days, IsLoop = r.IsLoop, SignInPrizeConfig = Prizes(r) })
                .ToList()
        });
    }

    /// <summary>
    /// 月签到：所给月份中已签到的日子与今天以前漏签的日子
    /// </summary>
    public async Task<ResponseData<List<GetMonthSignInResponseDto>>> GetMonthSignInAsync(GetMonthSignInRequestDto input)
    {
        if (CurrentUser.Id is not Guid userId) return ResponseData<List<GetMonthSignInResponseDto>>.Fail(NotSignedIn, 401);
        var first = new DateTime(input.SignTime.Year, input.SignTime.Month, 1);
        var days = await SignDaysAsync(userId, input.SiteCode);
        // Past days appear as signed or missed, and today and later days only when signed. Viewed
        // on the 15th, days 1–14 always show, and a future month is empty.
        return ResponseData<List<GetMonthSignInResponseDto>>.Success(Enumerable.Range(0, DateTime.DaysInMonth(first.Year, first.Month))
            .Select(i => first.AddDays(i))
            .Where(d => d < DateTime.Today || days.Contains(d))
            .Select(d => new GetMonthSignInResponseDto { Type = days.Contains(d) ? SignInType.SignIn : SignInType.Missed, SignTime = d.ToString("yyyy-MM-dd") })
            .ToList());
    }

    /// <summary>
    /// 补签：消耗一张补签卡签上今天以前漏签的一天（不发放奖品）
    /// </summary>
    public async Task<ResponseData<SupplementSignInResponseDto>> SupplementSignInAsync(SupplementSignInRequestDto input)
    {
        if (CurrentUser.Id is not Guid userId) return ResponseData<SupplementSignInResponseDto>.Fail(NotSignedIn, 401);
        var day = input.SignTime.Date;
        // Today and later days are refused; today goes through the normal sign-in.
        if (day >= DateTime.Today) return ResponseData<SupplementSignInResponseDto>.Fail("只能补签今天以前的日期");
        var cards = await CardsAsync(userId, input.SiteCode);
        if (cards.Count < 1) return ResponseData<SupplementSignInResponseDto>.Fail("补签卡不足");
        if ((await SignDaysAsync(userId, input.SiteCode)).Contains(day)) return ResponseData<SupplementSignInResponseDto>.Fail("该日已签到");

        // The filled day counts toward later streaks, since Streak reads all stored dates, but no
        // prize is paid for it.
        cards.Count--;
        AddSignIn(userId, input.SiteCode, day, true);
        await dbContext.SaveChangesAsync();
        return ResponseData<SupplementSignInResponseDto>.Success(new SupplementSignInResponseDto { Result = true });
    }

    private static int Streak(HashSet<DateTime> days, DateTime last)
    {
        // Counts back from last until a day is missing, so a missing last day itself gives 0.
        var count = 0;
        while (days.Contains(last.AddDays(-count))) count++;
        return count;
    }

    /// <summary>
    /// Web options read property names case-insensitively with camelCase, matching how the admin
    /// service writes PrizeConfig.
    /// </summary>
    private static SignInPrizeConfigDto Prizes(SignInRule rule) => JsonSerializer.Deserialize<SignInPrizeConfigDto>(rule.PrizeConfig, JsonSerializerOptions.Web)!;

    private Task<List<SignInRule>> RulesAsync(string siteCode) => dbContext.SignInRules.Where(r => r.SiteCode == siteCode).OrderBy(r => r.Sort).ToListAsync();

    private async Task<HashSet<DateTime>> SignDaysAsync(Guid userId, string siteCode) =>
        (await dbContext.UserSignIns.Where(s => s.UserId == userId && s.SiteCode == siteCode).Select(s => s.SignDate).ToListAsync()).ToHashSet();

    /// <summary>用户的补签卡（没有时新建一条 0 张，保存后才入库）</summary>
    private async Task<UserSupplementCard> CardsAsync(Guid userId, string siteCode) =>
        await dbContext.UserSupplementCards.FirstOrDefaultAsync(c => c.UserId == userId && c.SiteCode == siteCode)
        ?? dbContext.UserSupplementCards.Add(new UserSupplementCard { Id = Guid.NewGuid(), UserId = userId, SiteCode = siteCode }).Entity;

    private void AddSignIn(Guid userId, string siteCode, DateTime day, bool isSupplement) =>
        dbContext.UserSignIns.Add(new UserSignIn { Id = Guid.NewGuid(), UserId = userId, SiteCode = siteCode, SignDate = day, IsSupplement = isSupplement, CreationTime = DateTime.Now });
}
