/*
 * Manages a site's distribution levels: a paged listing with a name keyword, plus create, edit,
 * delete, single read and status change. The commission settings live as a JSON string in Config.
 * Create and edit write it with JsonSerializer.Serialize, and every read turns it back into a
 * DistributionLevelConfigDto through ReadConfig. Create and edit both save through SaveAsync,
 * which clears the default flag on the site's other levels when the saved level is marked default.
 * Delete and status change save directly and leave the default flags alone.
 */
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Distribution.Dto.Admin;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Distribution;

/// <summary>
/// 分销等级设置：站点下的等级及返佣配置（分页、新建、编辑、删除、查询、启停），每个站点只有一个默认等级
/// </summary>
public class DistributionLevelsAdminAppService(ShopDbContext dbContext) : ApplicationService, IDistributionLevelsAdminAppService
{
    private const string NotFound = "分销等级不存在";

    public async Task<ResponseData<PagedResultDto<GetDistributionLevelPageResponseDto>>> GetDistributionLevelPageAsync(GetDistributionLevelPageRequestDto input)
    {
        // The listing is always limited to input.SiteCode, and the keyword filter is added only
        // when the keyword is not blank.
        var query = dbContext.DistributionLevels.Where(l => l.SiteCode == input.SiteCode);
        if (!string.IsNullOrWhiteSpace(input.Keyword))
        {
            query = query.Where(l => l.Name.Contains(input.Keyword));
        }

        // Sorted by Sort ascending, newest first among equal Sort values, then PagedAsync applies
        // the paging taken from input.
        return await query.OrderBy(l => l.Sort).ThenByDescending(l => l.CreationTime)
            .Select(l => new GetDistributionLevelPageResponseDto
            {
                Id = l.Id, Name = l.Name, ICO = l.ICO!, Config = ReadConfig(l.Config), Synopsis = l.Synopsis!, Status = l.Status, Sort = l.Sort,
                IsDefault = l.IsDefault, CardBackGroundColor = l.CardBackGroundColor!, CardBackGroundImage = l.CardBackGroundImage!
            })
            .PagedAsync(input);
    }

    public async Task<ResponseData<CreateDistributionLevelResponseDto>> CreateDistributionLevelAsync(CreateDistributionLevelRequestDto input)
    {
        // SiteCode is set only on create, since edit never touches it, so a level stays on the
        // site it was created for.
        var level = new DistributionLevel
        {
            Id = Guid.NewGuid(), SiteCode = input.SiteCode, Name = input.Name, ICO = input.ICO, Synopsis = input.Synopsis, Status = input.Status,
            Sort = input.Sort, IsDefault = input.IsDefault, CardBackGroundColor = input.CardBackGroundColor,
            CardBackGroundImage = input.CardBackGroundImage, Config = JsonSerializer.Serialize(input.Config), CreationTime = DateTime.Now
        };
        // The new level is added before SaveAsync so its insert goes out in the same
        // SaveChangesAsync as the cleared flags of the other levels.
        dbContext.DistributionLevels.Add(level);
        await SaveAsync(level);
        return ResponseData<CreateDistributionLevelResponseDto>.Success(new CreateDistributionLevelResponseDto { Result = true });
    }

    public async Task<ResponseData<UpdateDistributionLevelResponseDto>> UpdateDistributionLevelAsync(Guid id, UpdateDistributionLevelRequestDto input)
    {
        // FindAsync looks up by id alone, with no site check.
        var level = await dbContext.DistributionLevels.FindAsync(id);
        if (level == null)
        {
            return ResponseData<UpdateDistributionLevelResponseDto>.Fail(NotFound, 404);
        }

        level.Name = input.Name;
        level.ICO = input.ICO;
        // Config is replaced as a whole by re-serializing the incoming settings.
        level.Config = JsonSerializer.Serialize(input.Config);
        level.Synopsis = input.Synopsis;
        level.Status = input.Status;
        level.Sort = input.Sort;
        // Saving the site's only default level with IsDefault false leaves the site with no
        // default. New distributor applications in DistributionAppService then get a null LevelId.
        level.IsDefault = input.IsDefault;
        level.CardBackGroundColor = input.CardBackGroundColor;
        level.CardBackGroundImage = input.CardBackGroundImage;
        await SaveAsync(level);
        return ResponseData<UpdateDistributionLevelResponseDto>.Success(new UpdateDistributionLevelResponseDto { Result = true });
    }

    public async Task<ResponseData<DeleteDistributionLevelResponseDto>> DeleteDistributionLevelAsync(Guid id)
    {
        var level = await dbContext.DistributionLevels.FindAsync(id);
        if (level == null)
        {
            return ResponseData<DeleteDistributionLevelResponseDto>.Fail(NotFound, 404);
        }

        // Deleting a level does not touch distributors that point to it; DistributorViews then
        // shows their LevelName as null.
        dbContext.DistributionLevels.Remove(level);
        await dbContext.SaveChangesAsync();
        return ResponseData<DeleteDistributionLevelResponseDto>.Success(new DeleteDistributionLevelResponseDto { Result = true });
    }

    public async Task<ResponseData<GetDistributionLevelResponseDto>> GetDistributionLevelAsync(Guid id)
    {
        var l = await dbContext.DistributionLevels.FindAsync(id);
        if (l == null)
        {
            return ResponseData<GetDistributionLevelResponseDto>.Fail(NotFound, 404);
        }

        return ResponseData<GetDistributionLevelResponseDto>.Success(new GetDistributionLevelResponseDto
        {
            Id = l.Id, Name = l.Name, ICO = l.ICO!, Config = ReadConfig(l.Config), Synopsis = l.Synopsis!, Status = l.Status, Sort = l.Sort,
            IsDefault = l.IsDefault, CardBackGroundColor = l.CardBackGroundColor!, CardBackGroundImage = l.CardBackGroundImage!
        });
    }

    public async Task<ResponseData<UpdateDistributionLevelStatusResponseDto>> UpdateDistributionLevelStatusAsync(Guid id, UpdateDistributionLevelStatusRequestDto input)
    {
        var level = await dbContext.DistributionLevels.FindAsync(id);
        if (level == null)
        {
            return ResponseData<UpdateDistributionLevelStatusResponseDto>.Fail(NotFound, 404);
        }

        // Only Status changes here, so SaveAsync and its default handling are not needed.
        level.Status = input.Status;
        await dbContext.SaveChangesAsync();
        return ResponseData<UpdateDistributionLevelStatusResponseDto>.Success(new UpdateDistributionLevelStatusResponseDto { Result = true });
    }

    /// <summary>
    /// 读出等级的分销配置（返佣计算亦可用此读出各层比例）
    /// </summary>
    public static DistributionLevelConfigDto ReadConfig(string config) => JsonSerializer.Deserialize<DistributionLevelConfigDto>(config)!;

    // 保存；设为默认等级时，同站点其他等级取消默认
    private async Task SaveAsync(DistributionLevel level)
    {
        // Levels saved as non-default leave the other levels' flags as they are.
        if (level.IsDefault)
        {
            // The level itself is excluded so it keeps its own flag; the other default levels of
            // the same site are loaded and tracked.
            var others = await dbContext.DistributionLevels.Where(l => l.SiteCode == level.SiteCode && l.IsDefault && l.Id != level.Id).ToListAsync();
            // The flags change on tracked entities, so the next SaveChangesAsync writes them
            // together with the saved level. Example: A is default and B is saved as default, so A
            // becomes false and both are written in one call.
            others.ForEach(l => l.IsDefault = false);
        }
        await dbContext.SaveChangesAsync();
    }
}
