/*
 * Manages the invitation tree behind equity-card distribution and reports on it. Each relationship
 * row links a member to one inviter at some depth, with Layer 1 meaning a direct invite.
 * CreateAsync therefore writes a row for every ancestor–descendant pair when a member joins, and
 * the read methods filter on Layer instead of walking the tree. Member-facing methods take the
 * member from CurrentUser and answer 401 when no one is signed in. Two helpers sum earnings rows
 * in memory for both the per-member and the per-site statistics.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Common.Dto.Request;
using QuaviNia.XTime.Shop.Distribution.Dto;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 权益卡邀请关系：会员凭邀请码或邀请人Id加入（不能是自己或自己邀请的会员，只能加入一次），
/// 后台关系列表、会员的直接邀请与朋友、分享卡的收益统计、等级详情页
/// </summary>
public class EquityCardDistributionUserRelationshipAppService(ShopDbContext dbContext) : ApplicationService, IEquityCardDistributionUserRelationshipAppService
{
    private const string SignInFirst = "请先登录";

    public async Task<ResponseData<PagedResultDto<DistributionUserRelationshipPageResponseDto>>> GetPageAsync(DistributionUserRelationshipPageRequestDto input)
    {
        // Both user joins are left joins, so rows whose member or inviter has no user record still
        // appear, with a null name.
        var query = from r in dbContext.EquityCardDistributionUserRelationships
            where r.SiteCode == input.SiteCode
            join u in dbContext.Users on r.UserId equals u.Id into users
            from u in users.DefaultIfEmpty()
            join i in dbContext.Users on r.InviterId equals i.Id into inviters
            from i in inviters.DefaultIfEmpty()
            select new DistributionUserRelationshipPageResponseDto
            {
                Id = r.Id, UserId = r.UserId, UserName = u!.UserName, InviterId = r.InviterId, InviterName = i!.UserName, Layer = r.Layer, CreateDate = r.CreateDate
            };
        if (!string.IsNullOrWhiteSpace(input.Keyword))
        {
            query = query.Where(x => x.UserName.Contains(input.Keyword) || x.InviterName.Contains(input.Keyword));
        }
        return ResponseData<PagedResultDto<DistributionUserRelationshipPageResponseDto>>.Success(
            await query.OrderByDescending(x => x.CreateDate).ThenBy(x => x.Layer).PageAsync(input));
    }

    public async Task<ResponseData<EquityCardUserStatisticsInfoDto>> SelectAsync(Guid equityCardId)
    {
        if (CurrentUser.Id is not { } userId)
        {
            return ResponseData<EquityCardUserStatisticsInfoDto>.Fail(SignInFirst, 401);
        }

        // All of this member's earnings for the card are loaded once, and every total below is
        // computed from that list in memory.
        var earnings = await dbContext.EquityCardDistributionEarnings.Where(e => e.UserId == userId && e.EquityCardId == equityCardId).ToListAsync();
        // Layer 1 earnings count as direct commission and any deeper layer as indirect:
        // commissions of 10 at layer 1, 4 at layer 2 and 2 at layer 3 give 10 direct and 6
        // indirect.
        return ResponseData<EquityCardUserStatisticsInfoDto>.Success(new EquityCardUserStatisticsInfoDto
        {
            UserId = userId, EquityCardId = equityCardId, TotalInvitedCount = InvitedCount(earnings),
            TotalDirectInvitedCommission = earnings.Where(e => e.Layer == 1).Sum(e => e.Commission),
            TotalIndirectInvitedCommission = earnings.Where(e => e.Layer > 1).Sum(e => e.Commission),
            TotalInvitedBonus = earnings.Sum(e => e.InvitedBonus), TotalLevelBonus = earnings.Sum(e => e.LevelBonus), TotalIncome = Income(earnings)
        });
    }

    /// <summary>
    /// 站点下分享此卡的会员：邀请购卡人数与收入，收入多的在前
    /// </summary>
    public async Task<ResponseData<PagedResultDto<EquityCardUserStatisticsInfoPageResponseDto>>> GetPageAsync(EquityCardUserStatisticsInfoPageRequestDto input)
    {
        // Every earning for the card in the site is loaded, then grouped, sorted and paged in
        // memory, because the order depends on totals computed per member.
        var earnings = await (from e in dbContext.EquityCardDistributionEarnings
            where e.SiteCode == input.SiteCode && e.EquityCardId == input.EquityCardId
            join u in dbContext.Users on e.UserId equals u.Id into users
            from u in users.DefaultIfEmpty()
            select new { e, u!.UserName }).ToListAsync();
        // A sharer with no matching user row forms a group with a null name; equal incomes are
        // ordered by the number of distinct direct buyers.
        return earnings.GroupBy(x => (x.e.UserId, x.UserName), x => x.e).Select(g => new EquityCardUserStatisticsInfoPageResponseDto
            {
                UserId = g.Key.UserId, UserName = g.Key.UserName, EquityCardId = input.EquityCardId, TotalInvitedCount = InvitedCount(g), TotalIncome = Income(g)
            })
            .OrderByDescending(m => m.TotalIncome).ThenByDescending(m => m.TotalInvitedCount).Paged(input);
    }

    /// <summary>
    /// 当前会员直接邀请的会员（Status 为 0 时不按状态筛选）
    /// </summary>
    public async Task<ResponseData<PagedResultDto<EquityCardDistributionUserRelationshipDetailPageResponseDto>>> SelectAsync(EquityCardDistributionUserRelationshipDetailRequestDto input) =>
        CurrentUser.Id is { } userId
            ? ResponseData<PagedResultDto<EquityCardDistributionUserRelationshipDetailPageResponseDto>>.Success(await InviteesAsync(userId, input.Status, input,
                (r, name) => new EquityCardDistributionUserRelationshipDetailPageResponseDto
                {
                    UserId = r.UserId, UserName = name!, EquityCardId = r.EquityCardId ?? Guid.Empty, IsBuyCard = r.IsBuyCard, Status = r.Status, CreateDate = r.CreateDate
                }))
            : ResponseData<PagedResultDto<EquityCardDistributionUserRelationshipDetailPageResponseDto>>.Fail(SignInFirst, 401);

    /// <summary>
    /// 会员的朋友（其直接邀请的会员），是否购买了此卡
    /// </summary>
    public async Task<ResponseData<PagedResultDto<EquityCardDistributionUserRelationshipFriendPageResponseDto>>> SelectAsync(EquityCardDistributionUserRelationshipFriendRequestDto input)
    {
        // Buyers are members with a paid, undeleted record for this card whose direct (Layer 1)
        // inviter is the given user; the list is fetched before paging, so each page row needs
        // only a Contains check.
        var buyers = await dbContext.EquityCardRecords.Where(c => c.EquityCardId == input.EquityCardId && c.PayStatus == PaymentStatus.Paid && !c.IsDeleted
                && dbContext.EquityCardDistributionUserRelationships.Any(r => r.UserId == c.UserId && r.InviterId == input.UserId && r.Layer == 1))
            .Select(c => c.UserId).ToListAsync();
        // Status 0 lists every direct invitee regardless of status; input.UserId must be set,
        // because .Value throws on null.
        return ResponseData<PagedResultDto<EquityCardDistributionUserRelationshipFriendPageResponseDto>>.Success(await InviteesAsync(input.UserId!.Value, 0, input,
            (r, name) => new EquityCardDistributionUserRelationshipFriendPageResponseDto
            {
                UserId = r.UserId, UserName = name!, IsBuyCard = buyers.Contains(r.UserId), Status = r.Status, CreateDate = r.CreateDate
            }));
    }

    /// <summary>
    /// 卡所在站点的各等级（排序小的在前）与当前会员的差距：是否高于会员现等级、已邀请购卡人数、销售额还差的金额、还差的人数（累计与本月）
    /// </summary>
    public async Task<ResponseData<EquityCardUserLevelDetailInfoDto>> SelectLevelDetailAsync(Guid equityCardId)
    {
        if (CurrentUser.Id is not { } userId)
        {
            return ResponseData<EquityCardUserLevelDetailInfoDto>.Fail(SignInFirst, 401);
        }
        if (await dbContext.EquityCards.FindAsync(equityCardId) is not { } card)
        {
            return ResponseData<EquityCardUserLevelDetailInfoDto>.Fail("权益卡不存在", 404);
        }

        // The level is evaluated and saved first; the upgrade comparison below works from the
        // level returned here.
        var current = await dbContext.EvaluateLevelAsync(userId, card.SiteCode);
        await dbContext.SaveChangesAsync();
        // DateTime.MinValue measures progress over all time, while the second query starts at
        // midnight on the first day of the current month, so NeedThisCount reflects this month
        // only.
        var all = await dbContext.ProgressAsync(userId, card.SiteCode, DateTime.MinValue);
        var month = await dbContext.ProgressAsync(userId, card.SiteCode, new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1));
        var levels = await dbContext.EquityCardDistributionLevels.Where(l => l.SiteCode == card.SiteCode).OrderBy(l => l.Sort).ThenBy(l => l.CreationTime).ToListAsync();
        return ResponseData<EquityCardUserLevelDetailInfoDto>.Success(new EquityCardUserLevelDetailInfoDto
        {
            EquityCardUserLevelDetailList = levels.Select(l =>
            {
                var c = l.ReadConfig().Condition;
                // IsUpGrade is true for every level when the member has none, and otherwise only
                // for levels with a larger Sort. Money is the sales gap, counted only when the
                // level has a sales condition and floored at zero: SellMoney 1000 with 350 sold
                // gives 650, and with 1200 sold gives 0.
                return l.MapTo<EquityCardUserLevelDetailDto>(new
                {
                    DistributionLevelId = l.Id, DistributionLevelName = l.Name, DistributionLevelSynopsis = l.Synopsis, IsUpGrade = current == null || l.Sort > current.Sort,
                    InvitedCount = all.Distributors, Money = c is { IsSell: true } ? Math.Max(0, c.SellMoney - all.Sell) : 0, NeedCount = c.Need(all), NeedThisCount = c.Need(month)
                });
            }).ToList()
        });
    }

    public async Task<ResponseData<DistributionUserRelationshipCreateResponseDto>> CreateAsync(DistributionUserRelationshipCreateRequestDto input)
    {
        // 邀请人给的是用户Id（须是登录过的用户）或启用的邀请码
        var inviterId = Guid.TryParse(input.inviterCode, out var id) && await dbContext.Users.AnyAsync(u => u.Id == id) ? id
            : await dbContext.EquityCardDistributionUserCodes.Where(c => c.Code == input.inviterCode && c.Status == Status.Enable).Select(c => (Guid?)c.UserId).FirstOrDefaultAsync();
        // A Guid that names no existing user has already fallen through to the code lookup, so a
        // code shaped like a Guid still resolves; null here means neither form matched.
        if (inviterId is not { } inviter)
        {
            return ResponseData<DistributionUserRelationshipCreateResponseDto>.Fail("邀请人不存在", 404);
        }

        var relationships = dbContext.EquityCardDistributionUserRelationships.Where(r => r.SiteCode == input.siteCode);
        // All reads go through the site-filtered set, so a member can hold one inviter per site.
        if (await relationships.AnyAsync(r => r.UserId == input.userId))
        {
            return ResponseData<DistributionUserRelationshipCreateResponseDto>.Fail("已有邀请人，不能再次加入", 400);
        }

        // 会员连同其邀请的各级会员（各带购卡情况）接到邀请人连同其各级邀请人之下：每对上下级一条，层级相加
        var card = await dbContext.EquityCardRecords.Where(r => r.UserId == input.userId && r.SiteCode == input.siteCode && r.PayStatus == PaymentStatus.Paid && !r.IsDeleted)
            .OrderByDescending(r => r.PayTime).Select(r => (Guid?)r.EquityCardId).FirstOrDefaultAsync();
        // Because rows exist for every depth, this returns the member's whole subtree, each entry
        // with its distance from the member.
        var below = await relationships.Where(r => r.InviterId == input.userId).Select(r => new { r.UserId, r.Layer, r.IsBuyCard, r.EquityCardId }).ToListAsync();
        // The member joins at layer 0 carrying their own latest paid, undeleted card in the site
        // (null when none), so the cross join below also writes the member's own rows.
        below.Add(new { UserId = input.userId, Layer = 0, IsBuyCard = card != null, EquityCardId = card });
        // Refusing an inviter who is the member or anyone in their subtree keeps the tree free of
        // cycles.
        if (below.Any(b => b.UserId == inviter))
        {
            return ResponseData<DistributionUserRelationshipCreateResponseDto>.Fail("不能加入自己或自己邀请的会员之下", 400);
        }

        // These are the inviter's own ancestors with their distances, plus the inviter at layer 0.
        var above = await relationships.Where(r => r.UserId == inviter).Select(r => new { r.InviterId, r.Layer }).ToListAsync();
        above.Add(new { InviterId = inviter, Layer = 0 });
        dbContext.EquityCardDistributionUserRelationships.AddRange(from b in below
            from a in above
            select new EquityCardDistributionUserRelationship
            {
                Id = Guid.NewGuid(), SiteCode = input.siteCode, UserId = b.UserId, InviterId = a.InviterId, Layer = a.Layer + b.Layer + 1, IsBuyCard = b.IsBuyCard,
                EquityCardId = b.EquityCardId, Status = EquityCardDistributionUserRelationshipStatus.Bound, CreateDate = DateTime.Now
            });
        await dbContext.SaveChangesAsync();
        return ResponseData<DistributionUserRelationshipCreateResponseDto>.Success(new DistributionUserRelationshipCreateResponseDto { Result = true });
    }

    /// <summary>
    /// Counts distinct buyers among direct (Layer 1) earnings, so two earnings from one buyer count
    /// once.
    /// </summary>
    private static int InvitedCount(IEnumerable<EquityCardDistributionEarning> earnings) =>
        earnings.Where(e => e.Layer == 1).Select(e => e.BuyerUserId).Distinct().Count();

    private static decimal Income(IEnumerable<EquityCardDistributionEarning> earnings) => earnings.Sum(e => e.Commission + e.InvitedBonus + e.LevelBonus);

    // 会员直接邀请（Layer 1）的会员分页（新的在前），带会员名称，逐条映射
    private async Task<PagedResultDto<T>> InviteesAsync<T>(Guid inviterId, int status, PagingBase paging, Func<EquityCardDistributionUserRelationship, string?, T> map)
    {
        // Paging runs in the database, and the mapper runs only on the rows of the returned page.
        var page = await (from r in dbContext.EquityCardDistributionUserRelationships
            where r.InviterId == inviterId && r.Layer == 1 && (status == 0 || (int)r.Status == status)
            join u in dbContext.Users on r.UserId equals u.Id into users
            from u in users.DefaultIfEmpty()
            orderby r.CreateDate descending
            select new { r, u!.UserName }).PageAsync(paging);
        return new PagedResultDto<T>(page.TotalCount, page.Items.Select(x => map(x.r, x.UserName)).ToList());
    }
}
