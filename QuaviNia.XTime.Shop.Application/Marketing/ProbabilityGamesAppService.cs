/*
 * Serves players with game details, the draw itself, the caller's own records and the games
 * running now. Details include recent winners and the caller's remaining plays. A draw passes a
 * fixed chain of checks (sign-in, game exists, enabled, within time, equity card when required,
 * plays left, points paid) before Draw picks from the tracked game's prizes. The stock decrement
 * and new record are then saved, and a won points prize is credited after that save.
 * RemainderAsync feeds both the detail view and the draw's play limit.
 */
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 概率游戏（用户端）：查看游戏、抽奖、我的记录、进行中的游戏
/// </summary>
public class ProbabilityGamesAppService(ShopDbContext dbContext) : ApplicationService, IProbabilityGamesAppService
{
    private const string NotFound = "游戏不存在";
    private const string SignInFirst = "请先登录";

    // 中奖名单显示的条数
    private const int WinnerListSize = 20;

    public async Task<ResponseData<GetProbabilityGamesResponseDto>> GetProbabilityGamesAsync(Guid id)
    {
        var game = await dbContext.FindProbabilityGameAsync(id);
        if (game == null)
        {
            return ResponseData<GetProbabilityGamesResponseDto>.Fail(NotFound, 404);
        }

        // The latest winners across all users of this game, newest first, capped at
        // WinnerListSize.
        var winners = await dbContext.ProbabilityGameRecords.Where(r => r.GameId == id && r.IsWin)
            .OrderByDescending(r => r.CreateDate).Take(WinnerListSize)
            .Select(r => new PrizeRecordsDto
            {
                UserId = r.UserId, UserMobile = r.UserMobile!, PrizeId = r.PrizeId ?? Guid.Empty, PrizeName = r.PrizeName,
                RewardPointCount = r.RewardPointCount, RelateId = r.RelateId, RelatedName = r.RelatedName!
            })
            .ToListAsync();
        // RemainderAsync is asked with Guid.Empty when nobody is signed in.
        return ResponseData<GetProbabilityGamesResponseDto>.Success(new GetProbabilityGamesResponseDto
        {
            Id = game.Id, Name = game.Name, Type = game.Type, DeductionPointCount = game.DeductionPointCount,
            Config = JsonSerializer.Deserialize<ProbabilityGamesConfigDto>(game.Config)!, Synopsis = game.Synopsis!, StartDate = game.StartDate,
            EndDate = game.EndDate, Rules = game.Rules!, ShareTitle = game.ShareTitle!, ShareDescription = game.ShareDescription!, ThumbImg = game.ThumbImg!,
            ProbabilityGamePrizes = game.Prizes.Select(p => new PrizesDto
            {
                Id = p.Id, Name = p.Name, Thumb = p.Thumb!, Type = p.Type, RelateId = p.RelateId, RelatedName = p.RelatedName!, PointCount = p.PointCount, Capital = p.Capital
            }).ToList(),
            ProbabilityGameRecords = winners,
            RemainderCount = await RemainderAsync(game, CurrentUser.Id ?? Guid.Empty)
        });
    }

    /// <summary>
    /// 抽奖：游戏启用且在时间内、次数未用完（权益卡用户参与的游戏须持有已支付且在有效期内的权益卡，配置了参与角色时为其中之一）时，扣除抽奖积分，按概率抽取有库存的奖品并减库存，记下记录；积分奖品当即记入积分账
    /// </summary>
    public async Task<ResponseData<GetProbabilityGamePrizeResponseDto>> GetProbabilityGamePrizeAsync(Guid id)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<GetProbabilityGamePrizeResponseDto>.Fail(SignInFirst, 401);
        var game = await dbContext.FindProbabilityGameAsync(id);
        if (game == null) return ResponseData<GetProbabilityGamePrizeResponseDto>.Fail(NotFound, 404);
        // One timestamp serves the time window, the equity card validity check and the record's
        // CreateDate.
        var now = DateTime.Now;
        if (game.Status != Status.Enable) return ResponseData<GetProbabilityGamePrizeResponseDto>.Fail("游戏未开启");
        if (now < game.StartDate || now > game.EndDate) return ResponseData<GetProbabilityGamePrizeResponseDto>.Fail("不在游戏时间内");
        // Ids of the configured roles are matched against EquityCardId; with no roles configured,
        // any equity card qualifies.
        var roles = JsonSerializer.Deserialize<ProbabilityGamesConfigDto>(game.Config)!.Roles?.Select(r => r.Id).ToList() ?? [];
        // The card must belong to the caller, be on the game's site, be paid and not deleted, and
        // be valid at this moment, with both validity bounds inclusive.
        if (game.JoinType == ProbabilityGamesJoinType.EquityCard && !await dbContext.EquityCardRecords.AnyAsync(r => r.UserId == userId && r.SiteCode == game.SiteCode
                && r.PayStatus == PaymentStatus.Paid && !r.IsDeleted && r.ValidityStartTime <= now && r.ValidityEndTime >= now && (roles.Count == 0 || roles.Contains(r.EquityCardId))))
        {
            return ResponseData<GetProbabilityGamePrizeResponseDto>.Fail("仅限持有权益卡的用户参与");
        }
        // Only 0 blocks the draw; -1, meaning no limit, lets it through.
        if (await RemainderAsync(game, userId) == 0) return ResponseData<GetProbabilityGamePrizeResponseDto>.Fail("抽奖次数已用完");
        // A null result from AddUserPointsAsync is taken as too few points, and the draw stops
        // before any record is written.
        if (game.DeductionPointCount > 0 &&
            await dbContext.AddUserPointsAsync(userId, game.SiteCode, -game.DeductionPointCount, PointSource.Game, $"参与{game.Name}") == null)
        {
            return ResponseData<GetProbabilityGamePrizeResponseDto>.Fail("积分不足");
        }

        // Wins so far in this game enforce the per-user win cap: with WinCount 2 and 2 wins
        // already, no draw happens and the record is a loss.
        var wins = await dbContext.ProbabilityGameRecords.CountAsync(r => r.GameId == id && r.UserId == userId && r.IsWin);
        var prize = game.WinCount > 0 && wins >= game.WinCount ? null : Draw(game.Prizes);
        // The prize belongs to the tracked game loaded above, so the lower stock is saved with the
        // record; a drawn prize of type None also loses one unit.
        if (prize != null) prize.Count--;
        // Drawing a None-type prize counts as no win even though its prize id is recorded.
        var isWin = prize != null && prize.Type != PrizeType.None;
        // Only a won points prize is marked received at once; every other outcome starts
        // unreceived.
        var record = new ProbabilityGameRecord
        {
            Id = Guid.NewGuid(), SiteCode = game.SiteCode, GameId = id, UserId = userId, UserName = CurrentUser.UserName, UserMobile = CurrentUser.PhoneNumber,
            PrizeId = prize?.Id, PrizeName = prize?.Name ?? "未中奖", PrizeType = prize?.Type ?? PrizeType.None, RewardPointCount = prize?.PointCount ?? 0,
            RewardCapital = prize?.Capital ?? 0, RelateId = prize?.RelateId, RelatedName = prize?.RelatedName, IsWin = isWin,
            Status = isWin && prize!.Type == PrizeType.Points ? PrizeReceiveStatus.Received : PrizeReceiveStatus.NotReceived,
            Remark = game.DeductionPointCount > 0 ? $"消耗{game.DeductionPointCount}积分" : null, CreateDate = now
        };
        dbContext.ProbabilityGameRecords.Add(record);
        // Saves the new record and the stock decrement before any points are credited.
        await dbContext.SaveChangesAsync();
        if (record.Status == PrizeReceiveStatus.Received)
        {
            // 扣除的积分已保存，积分账才能算出正确的变化前积分
            await dbContext.AddUserPointsAsync(userId, game.SiteCode, record.RewardPointCount, PointSource.Game, $"{game.Name}：{record.PrizeName}");
            await dbContext.SaveChangesAsync();
        }

        // A lost draw returns Guid.Empty ids and the record's no-win prize name.
        return ResponseData<GetProbabilityGamePrizeResponseDto>.Success(new GetProbabilityGamePrizeResponseDto
        {
            Id = prize?.Id ?? Guid.Empty, Name = record.PrizeName, Thumb = prize?.Thumb!, Type = record.PrizeType, RelateId = prize?.RelateId ?? Guid.Empty,
            RelatedName = record.RelatedName!, PointCount = record.RewardPointCount, GameId = id, RecordId = record.Id
        });
    }

    public async Task<ResponseData<PagedResultDto<GetProbabilityGamesUserRecordsResponseDto>>> GetProbabilityGamesUserRecordsAsync(GetProbabilityGamesUserRecordsRequestDto input)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<PagedResultDto<GetProbabilityGamesUserRecordsResponseDto>>.Fail(SignInFirst, 401);
        // Covers all of the caller's records across every game and site; only the prize type can
        // narrow them.
        var query = dbContext.ProbabilityGameRecords.Where(r => r.UserId == userId);
        if (input.PrizeType != null) query = query.Where(r => r.PrizeType == input.PrizeType);

        return await query.OrderByDescending(r => r.CreateDate)
            .Select(r => new GetProbabilityGamesUserRecordsResponseDto
            {
                Id = r.Id, UserId = r.UserId, GameId = r.GameId, PrizeId = r.PrizeId ?? Guid.Empty, PrizeName = r.PrizeName, RewardPointCount = r.RewardPointCount,
                RewardCapital = r.RewardCapital, RelateId = r.RelateId, RelatedName = r.RelatedName!, IsWin = r.IsWin, PrizeType = r.PrizeType,
                Status = r.Status, CreateDate = r.CreateDate
            })
            .PagedAsync(input);
    }

    public async Task<ResponseData<PagedResultDto<GetInProgressProbabilityGamesResponseDto>>> GetInProgressProbabilityGamesAsync(GetInProgressProbabilityGamesRequestDto input)
    {
        // Running means enabled with now between StartDate and EndDate, both inclusive, the same
        // window the draw enforces.
        var now = DateTime.Now;
        return await dbContext.ProbabilityGames
            .Where(g => g.SiteCode == input.SiteCode && g.Status == Status.Enable && g.StartDate <= now && g.EndDate >= now)
            .OrderByDescending(g => g.CreationTime)
            .Select(g => new GetInProgressProbabilityGamesResponseDto
            {
                Id = g.Id, Name = g.Name, Type = g.Type, DeductionPointCount = g.DeductionPointCount, Synopsis = g.Synopsis!, StartDate = g.StartDate,
                EndDate = g.EndDate, ShareTitle = g.ShareTitle!, ShareDescription = g.ShareDescription!, ThumbImg = g.ThumbImg!
            })
            .PagedAsync(input);
    }

    // 剩余可抽奖次数：每日次数与累计次数两项限制中剩得少的一项；两项都不限时为 -1
    private async Task<int> RemainderAsync(ProbabilityGame game, Guid userId)
    {
        var plays = dbContext.ProbabilityGameRecords.Where(r => r.GameId == game.Id && r.UserId == userId);
        // Today starts at local midnight, so the daily limit resets then.
        var today = DateTime.Today;
        // Each limit applies only when above 0. With JoinLimitTime 3 and one play today, and
        // TotalJoinLimitTime 10 with nine plays in all, the result is min(2, 1) = 1.
        var left = Math.Min(
            game.JoinLimitTime > 0 ? game.JoinLimitTime - await plays.CountAsync(r => r.CreateDate >= today) : int.MaxValue,
            game.TotalJoinLimitTime > 0 ? game.TotalJoinLimitTime - await plays.CountAsync() : int.MaxValue);
        // Only int.MaxValue, meaning both limits are off, becomes -1; a negative remainder after
        // limits were lowered is clamped to 0.
        return left == int.MaxValue ? -1 : Math.Max(left, 0);
    }

    // 按概率（百分比）抽取：依次累加有库存奖品的概率，随机数落在哪一段即抽中哪个，落空即未中奖
    private static ProbabilityGamePrize? Draw(IEnumerable<ProbabilityGamePrize> prizes)
    {
        // A roll in [0, 100) is compared against rates read as percentages.
        var roll = Random.Shared.NextDouble() * 100;
        // The captured roll is reduced by each stocked prize's rate in Sort order until it drops
        // below 0. With stocked rates 10 and 30, a roll of 25 gives the second prize (25−10=15,
        // then 15−30<0), and a roll of 50 gives none. A prize out of stock adds no band, so later
        // bands shift down.
        return prizes.Where(p => p.Count > 0).FirstOrDefault(p => (roll -= p.Rate) < 0);
    }
}
