/*
 * Maintains a site's Equity rows from the back office: a keyword-filtered page newest first, plus
 * create, update, delete and fetch by id. Each method works directly on the DbContext and saves at
 * once. Update, delete and fetch answer with the shared not-found message and 404 when the id
 * matches nothing.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 权益卡服务：站点下的权益（分页、新建、编辑、删除、获取）
/// </summary>
public class EquityCardsAdminAppService(ShopDbContext dbContext) : ApplicationService, IEquityCardsAdminAppService
{
    private const string NotFound = "权益不存在";

    public async Task<ResponseData<PagedResultDto<GetEquityListResponseDto>>> GetEquityPageAsync(GetEquityListRequestDto input)
    {
        var query = dbContext.Equities.Where(e => e.SiteCode == input.SiteCode);
        // A blank keyword leaves only the site filter; otherwise a match in Name or Code is
        // enough.
        if (!string.IsNullOrWhiteSpace(input.Keyword))
        {
            query = query.Where(e => e.Name.Contains(input.Keyword) || e.Code.Contains(input.Keyword));
        }

        // Counted on the filtered query before paging, so the total covers all pages.
        var totalCount = await query.CountAsync();
        // PageIndex starts at 1: with PageIndex 3 and PageSize 10, 20 rows are skipped and the
        // next 10 taken.
        var items = await query.OrderByDescending(e => e.CreationTime)
            .Skip((input.PageIndex - 1) * input.PageSize).Take(input.PageSize)
            .Select(e => new GetEquityListResponseDto
            {
                Id = e.Id, Name = e.Name, Code = e.Code, Synopsis = e.Synopsis!, ICO = e.ICO!, Thumb = e.Thumb!, Config = e.Config!
            })
            .ToListAsync();
        return ResponseData<PagedResultDto<GetEquityListResponseDto>>.Success(new PagedResultDto<GetEquityListResponseDto>(totalCount, items));
    }

    public async Task<ResponseData<CreateEquityResponseDto>> CreateEquityAsync(CreateEquityRequestDto input)
    {
        // The id is generated here, and CreationTime uses local time, which drives the
        // newest-first order of the page.
        dbContext.Equities.Add(new Equity
        {
            Id = Guid.NewGuid(),
            SiteCode = input.SiteCode,
            Name = input.Name,
            Code = input.Code,
            Synopsis = input.Synopsis,
            ICO = input.ICO,
            Thumb = input.Thumb,
            Config = input.Config,
            CreationTime = DateTime.Now
        });
        await dbContext.SaveChangesAsync();
        return ResponseData<CreateEquityResponseDto>.Success(new CreateEquityResponseDto { Result = true });
    }

    public async Task<ResponseData<UpdateEquityResponseDto>> UpdateEquityAsync(Guid id, UpdateEquityRequestDto input)
    {
        // Found by id alone, so the site code is not checked here and update never changes it.
        var equity = await dbContext.Equities.FindAsync(id);
        if (equity == null)
        {
            return ResponseData<UpdateEquityResponseDto>.Fail(NotFound, 404);
        }

        // Every editable field is overwritten, including with null when the request leaves it
        // empty.
        equity.Name = input.Name;
        equity.Code = input.Code;
        equity.Synopsis = input.Synopsis;
        equity.ICO = input.ICO;
        equity.Thumb = input.Thumb;
        equity.Config = input.Config;
        await dbContext.SaveChangesAsync();
        return ResponseData<UpdateEquityResponseDto>.Success(new UpdateEquityResponseDto { Result = true });
    }

    public async Task<ResponseData<DeleteEquityResponseDto>> DeleteEquityAsync(Guid id)
    {
        var equity = await dbContext.Equities.FindAsync(id);
        if (equity == null)
        {
            return ResponseData<DeleteEquityResponseDto>.Fail(NotFound, 404);
        }

        dbContext.Equities.Remove(equity);
        await dbContext.SaveChangesAsync();
        return ResponseData<DeleteEquityResponseDto>.Success(new DeleteEquityResponseDto { Result = true });
    }

    public async Task<ResponseData<GetEquityResponseDto>> GetEquityAsync(Guid id)
    {
        var equity = await dbContext.Equities.FindAsync(id);
        if (equity == null)
        {
            return ResponseData<GetEquityResponseDto>.Fail(NotFound, 404);
        }

        // Nullable columns are passed through as they are; the null-forgiving operators do not
        // replace nulls.
        return ResponseData<GetEquityResponseDto>.Success(new GetEquityResponseDto
        {
            Id = equity.Id, Name = equity.Name, Code = equity.Code, Synopsis = equity.Synopsis!, ICO = equity.ICO!, Thumb = equity.Thumb!, Config = equity.Config!
        });
    }
}
