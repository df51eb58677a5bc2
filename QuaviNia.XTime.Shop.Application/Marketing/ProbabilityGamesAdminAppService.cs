/*
 * Manages a site's probability games from the back office. Create and update both run Apply, which
 * copies the editable fields, derives the game type from the point cost, serialises the config and
 * replaces the whole prize set. Create first turns its request into an update request so one path
 * does the copying. Lookups that touch prizes use FindProbabilityGameAsync so prizes are loaded
 * and ordered, while the status toggle reads the bare game. The game page adds per-game counts of
 * distinct participants and winners, and the record page filters one game's draw records.
 */
using System.Text.Json;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using ProbabilityGamesConfigDto = QuaviNia.XTime.Shop.Marketing.Dto.ProbabilityGamesConfigDto;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 概率游戏管理：游戏（含奖品）的新建、编辑、分页、获取、启停，奖品列表，参与记录分页
/// </summary>
public class ProbabilityGamesAdminAppService(ShopDbContext dbContext) : ApplicationService, IProbabilityGamesAdminAppService
{
    private const string NotFound = "游戏不存在";

    public async Task<ResponseData<CreateProbabilityGamesResponseDto>> CreateProbabilityGamesAsync(CreateProbabilityGamesRequestDto input)
    {
        // New games start enabled, and the site code is set only here because Apply never touches
        // it.
        var game = new ProbabilityGame { Id = Guid.NewGuid(), SiteCode = input.SiteCode, Status = Status.Enable, CreationTime = DateTime.Now };
        // 新建与编辑的请求字段相同（新建多一个站点编码），转为编辑请求共用赋值
        Apply(game, new UpdateProbabilityGamesRequestDto
        {
            Name = input.Name, Code = input.Code, Type = input.Type, StartDate = input.StartDate, EndDate = input.EndDate, JoinType = input.JoinType,
            DeductionPointCount = input.DeductionPointCount, Synopsis = input.Synopsis, JoinLimitTime = input.JoinLimitTime, TotalJoinLimitTime = input.TotalJoinLimitTime,
            Config = input.Config!, WinCount = input.WinCount, Rules = input.Rules, ShareTitle = input.ShareTitle, ShareDescription = input.ShareDescription,
            ThumbImg = input.ThumbImg, ProbabilityGamePrizes = input.ProbabilityGamePrizes
        });
        dbContext.ProbabilityGames.Add(game);
        await dbContext.SaveChangesAsync();
        return ResponseData<CreateProbabilityGamesResponseDto>.Success(new CreateProbabilityGamesResponseDto { Result = true });
    }

    public async Task<ResponseData<UpdateProbabilityGamesResponseDto>> UpdateProbabilityGamesAsync(Guid id, UpdateProbabilityGamesRequestDto input)
    {
        // Prizes must be loaded here, because Apply clears the loaded collection to replace them.
        var game = await dbContext.FindProbabilityGameAsync(id);
        if (game == null)
        {
            return ResponseData<UpdateProbabilityGamesResponseDto>.Fail(NotFound, 404);
        }

        Apply(game, input);
        await dbContext.SaveChangesAsync();
        return ResponseData<UpdateProbabilityGamesResponseDto>.Success(new UpdateProbabilityGamesResponseDto { Result = true });
    }

    public async Task<ResponseData<PagedResultDto<GetProbabilityGamesPageResponseDto>>> GetProbabilityGamesPageAsync(GetProbabilityGamesPageRequestDto input)
    {
        var query = dbContext.ProbabilityGames.Where(g => g.SiteCode == input.SiteCode);
        // Each filter is added only when its value is given; null types and a blank keyword keep
        // every game of the site.
        if (input.ProbabilityGamesType != null) query = query.Where(g => g.ProbabilityGamesType == input.ProbabilityGamesType);
        if (input.Type != null) query = query.Where(g => g.Type == input.Type);
        if (!string.IsNullOrWhiteSpace(input.Keyword)) query = query.Where(g => g.Name.Contains(input.Keyword) || g.Code!.Contains(input.Keyword));

        // Referenced inside the projection so the counts become per-game subqueries.
        var records = dbContext.ProbabilityGameRecords;
        // TotalJoinUser counts distinct users with any record for the game and TotalWinUser those
        // with at least one winning record, so a user who plays five times and wins twice counts
        // once in each.
        return await query.OrderByDescending(g => g.CreationTime)
            .Select(g => new GetProbabilityGamesPageResponseDto
            {
                Id = g.Id, Name = g.Name, StartDate = g.StartDate, EndDate = g.EndDate, Status = g.Status, ProbabilityGamesType = g.ProbabilityGamesType,
                TotalJoinUser = records.Where(r => r.GameId == g.Id).Select(r => r.UserId).Distinct().Count(),
                TotalWinUser = records.Where(r => r.GameId == g.Id && r.IsWin).Select(r => r.UserId).Distinct().Count()
            })
            .PagedAsync(input);
    }

    public async Task<ResponseData<GetProbabilityGamesResponseDto>> GetProbabilityGamesAsync(Guid id)
    {
        var game = await dbContext.FindProbabilityGameAsync(id);
        if (game == null)
        {
            return ResponseData<GetProbabilityGamesResponseDto>.Fail(NotFound, 404);
        }

        // Config was stored as JSON by Apply and is deserialised back here with default options.
        return ResponseData<GetProbabilityGamesResponseDto>.Success(new GetProbabilityGamesResponseDto
        {
            Id = game.Id, Name = game.Name, Code = game.Code, Type = game.Type, DeductionPointCount = game.DeductionPointCount, Synopsis = game.Synopsis,
            StartDate = game.StartDate, EndDate = game.EndDate, JoinType = game.JoinType, JoinLimitTime = game.JoinLimitTime,
            TotalJoinLimitTime = game.TotalJoinLimitTime, WinCount = game.WinCount, Rules = game.Rules, ShareTitle = game.ShareTitle,
            ShareDescription = game.ShareDescription, ThumbImg = game.ThumbImg!, ProbabilityGamePrizes = game.Prizes.Select(ToDto).ToList(),
            Config = JsonSerializer.Deserialize<ProbabilityGamesConfigDto>(game.Config)!
        });
    }

    public async Task<ResponseData<UpdateProbabilityGamesStatusResponseDto>> UpdateProbabilityGamesStatusAsync(Guid id)
    {
        // FindAsync without prizes is enough, since only Status changes.
        var game = await dbContext.ProbabilityGames.FindAsync(id);
        if (game == null)
        {
            return ResponseData<UpdateProbabilityGamesStatusResponseDto>.Fail(NotFound, 404);
        }

        // Flips between enabled and disabled; any status other than enabled becomes enabled.
        game.Status = game.Status == Status.Enable ? Status.Disable : Status.Enable;
        await dbContext.SaveChangesAsync();
        return ResponseData<UpdateProbabilityGamesStatusResponseDto>.Success(new UpdateProbabilityGamesStatusResponseDto { Result = true });
    }

    public async Task<ResponseData<List<GamePrizesDto>>> GetProbabilityGamePrizesAsync(Guid id)
    {
        var game = await dbContext.FindProbabilityGameAsync(id);
        // Prizes come back in their configured order because FindProbabilityGameAsync sorts them
        // by Sort.
        return game == null
            ? ResponseData<List<GamePrizesDto>>.Fail(NotFound, 404)
            : ResponseData<List<GamePrizesDto>>.Success(game.Prizes.Select(ToDto).ToList());
    }

    public async Task<ResponseData<PagedResultDto<GetProbabilityGameRecordsPageResponseDto>>> GetProbabilityGameRecordsPageAsync(GetProbabilityGameRecordsPageRequestDto input)
    {
        // Always limited to one game of one site; every other filter is optional.
        var query = dbContext.ProbabilityGameRecords.Where(r => r.SiteCode == input.SiteCode && r.GameId == input.ProbabilityGameId);
        if (input.ProbabilityGamePrizesId != null) query = query.Where(r => r.PrizeId == input.ProbabilityGamePrizesId);
        // Computed up front but used only when IsWin is given; a null IsWin returns wins and
        // losses alike.
        var isWin = input.IsWin == IsWin.Yes;
        if (input.IsWin != null) query = query.Where(r => r.IsWin == isWin);
        // Both time bounds are inclusive and compared with the full timestamp, not widened to
        // whole days.
        if (input.StartTime != null) query = query.Where(r => r.CreateDate >= input.StartTime);
        if (input.EndTime != null) query = query.Where(r => r.CreateDate <= input.EndTime);

        // Records without a prize show Guid.Empty as PrizeId, and prize and related names are read
        // from the record itself, so history still shows them after Apply replaces the prize set.
        return await query.OrderByDescending(r => r.CreateDate)
            .Select(r => new GetProbabilityGameRecordsPageResponseDto
            {
                UserId = r.UserId, UserName = r.UserName, UserMobile = r.UserMobile, RewardPointCount = r.RewardPointCount,
                RewardCapital = r.RewardCapital, IsWin = r.IsWin, PrizeId = r.PrizeId ?? Guid.Empty, PrizeName = r.PrizeName, RelateId = r.RelateId,
                RelatedName = r.RelatedName, PrizeType = r.PrizeType, Status = r.Status, Remark = r.Remark!, CreateDate = r.CreateDate
            })
            .PagedAsync(input);
    }

    private static void Apply(ProbabilityGame game, UpdateProbabilityGamesRequestDto input)
    {
        game.Name = input.Name;
        game.Code = input.Code;
        game.Type = input.Type;
        // The type follows the point cost alone: a cost of 5 makes a points game, and a cost of 0
        // or less a free one.
        game.ProbabilityGamesType = input.DeductionPointCount > 0 ? ProbabilityGamesType.Points : ProbabilityGamesType.Free;
        game.StartDate = input.StartDate;
        game.EndDate = input.EndDate;
        game.JoinType = input.JoinType;
        game.DeductionPointCount = input.DeductionPointCount;
        game.Synopsis = input.Synopsis;
        game.JoinLimitTime = input.JoinLimitTime;
        game.TotalJoinLimitTime = input.TotalJoinLimitTime;
        game.WinCount = input.WinCount;
        // Stored as a JSON string and read back by both game services.
        game.Config = JsonSerializer.Serialize(input.Config);
        game.Rules = input.Rules;
        game.ShareTitle = input.ShareTitle;
        game.ShareDescription = input.ShareDescription;
        game.ThumbImg = input.ThumbImg;
        // 奖品整组替换（旧奖品删除），次序即配置中的次序
        game.Prizes.Clear();
        // Sort takes each prize's position in the request, starting at 0, which fixes the order
        // FindProbabilityGameAsync returns and the draw follows.
        game.Prizes.AddRange(input.ProbabilityGamePrizes.Select((p, i) => new ProbabilityGamePrize
        {
            Sort = i, Name = p.Name, Type = p.Type, Thumb = p.Thumb, PointCount = p.PointCount, Capital = p.Capital,
            RelateId = p.RelateId, RelatedName = p.RelatedName, Count = p.Count, Rate = p.Rate
        }));
    }

    /// <summary>
    /// Shared by the game detail and the prize list so both expose the same prize fields.
    /// </summary>
    private static GamePrizesDto ToDto(ProbabilityGamePrize p) => new()
    {
        Id = p.Id, Name = p.Name, Thumb = p.Thumb!, Type = p.Type, RelateId = p.RelateId, RelatedName = p.RelatedName,
        PointCount = p.PointCount, Capital = p.Capital, Count = p.Count, Rate = p.Rate
    };
}
