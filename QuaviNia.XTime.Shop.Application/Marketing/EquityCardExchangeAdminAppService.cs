/*
 * Admin side of equity-card exchange codes: registering a code, editing, paging, detail, deletion
 * and Excel export. Add and update share SaveAsync, which copies same-named input properties onto
 * the tracked entity. Page, detail and export share Filter and ListAsync. ListAsync loads each
 * exchange together with its card name and inviter name in one query, then maps the result to the
 * requested DTO through EquityCardMapper.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 权益卡兑换活动后台：登记（生成唯一兑换码）、编辑、分页、详情、删除、导出兑换码
/// </summary>
public class EquityCardExchangeAdminAppService(ShopDbContext dbContext) : ApplicationService, IEquityCardExchangeAdminAppService
{
    private const string NotFound = "兑换活动不存在";

    /// <summary>
    /// Indexed by the numeric value of the exchange status, so the order of this array must match
    /// the enum values.
    /// </summary>
    private static readonly string[] StatusNames = ["未兑换", "已兑换", "已作废"];

    public async Task<ResponseData<EquityCardExchangeCreateUpdateResponseDto>> AddEquityCardExchangeFunctionAsync(EquityCardExchangeCreateDto input)
    {
        // The code is the first 12 hex digits of a new GUID in upper case; nothing here checks it
        // against existing codes.
        var exchange = new EquityCardExchange { Id = Guid.NewGuid(), Code = Guid.NewGuid().ToString("N")[..12].ToUpperInvariant(), CreationTime = DateTime.Now };
        dbContext.EquityCardExchanges.Add(exchange);
        // SetValues copies every input property that shares a name with an entity property, so the
        // generated Id, Code and CreationTime are kept only when the DTO has no properties of
        // those names.
        return await SaveAsync(exchange, input);
    }

    public async Task<ResponseData<EquityCardExchangeCreateUpdateResponseDto>> UpdateEquityCardExchangeFunctionAsync(Guid id, EquityCardExchangeUpdateDto input)
    {
        var exchange = await dbContext.EquityCardExchanges.FindAsync(id);
        return exchange == null ? ResponseData<EquityCardExchangeCreateUpdateResponseDto>.Fail(NotFound, 404) : await SaveAsync(exchange, input);
    }

    public async Task<ResponseData<PagedResultDto<EquityCardExchangePageResponseDto>>> GetEquityCardExchangePageFunctionAsync(EquityCardExchangePageRequestDto input)
    {
        var query = Filter(input);
        // PageIndex is 1-based: page 3 with size 20 skips 40 rows. ListAsync runs the card-name
        // and inviter-name lookups as subqueries in the same SQL statement, and they return null
        // when no match exists.
        var items = await ListAsync<EquityCardExchangePageResponseDto>(query.OrderByDescending(e => e.CreationTime)
            .Skip((input.PageIndex - 1) * input.PageSize).Take(input.PageSize));
        // The total is counted on the filtered query before paging.
        return ResponseData<PagedResultDto<EquityCardExchangePageResponseDto>>.Success(new PagedResultDto<EquityCardExchangePageResponseDto>(await query.CountAsync(), items));
    }

    public async Task<ResponseData<EquityCardExchangeDto>> GetEquityCardExchangeInfoFunctionAsync(Guid id)
    {
        // Reuses the list projection on a single-id query so the detail carries the same names as
        // the page.
        var exchange = (await ListAsync<EquityCardExchangeDto>(dbContext.EquityCardExchanges.Where(e => e.Id == id))).FirstOrDefault();
        return exchange == null ? ResponseData<EquityCardExchangeDto>.Fail(NotFound, 404) : ResponseData<EquityCardExchangeDto>.Success(exchange);
    }

    public async Task<ResponseData<EquityCardExchangeCreateUpdateResponseDto>> DeleteEquityCardExchangeFunctionAsync(Guid id)
    {
        var exchange = await dbContext.EquityCardExchanges.FindAsync(id);
        if (exchange == null)
        {
            return ResponseData<EquityCardExchangeCreateUpdateResponseDto>.Fail(NotFound, 404);
        }

        dbContext.EquityCardExchanges.Remove(exchange);
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardExchangeCreateUpdateResponseDto>.Success(new EquityCardExchangeCreateUpdateResponseDto { Result = true });
    }

    public async Task<IActionResult> EquityCardExchangeExportFunctionAsync(EquityCardExchangeExportRequestDto input)
    {
        // The export request is converted to the page request by same-named JSON mapping, then
        // filtered without paging.
        var rows = await ListAsync<EquityCardExchangePageResponseDto>(Filter(input.MapTo<EquityCardExchangePageRequestDto>()).OrderByDescending(e => e.CreationTime));
        // ValidTime is empty when no start time is set; otherwise it is two yyyy-MM-dd dates
        // joined by " ~ ".
        return ExcelExport.File(rows.Select(r => r.MapTo<EquityCardExchangeExportResponseDto>(new
        {
            Status = StatusNames[(int)r.Status],
            ValidTime = r.ValidStartTime == null ? "" : $"{r.ValidStartTime:yyyy-MM-dd} ~ {r.ValidEndTime:yyyy-MM-dd}"
        })), "权益卡兑换码");
    }

    private async Task<ResponseData<EquityCardExchangeCreateUpdateResponseDto>> SaveAsync(EquityCardExchange exchange, object input)
    {
        dbContext.Entry(exchange).CurrentValues.SetValues(input);
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardExchangeCreateUpdateResponseDto>.Success(new EquityCardExchangeCreateUpdateResponseDto { Result = true });
    }

    /// <summary>
    /// 站点下的兑换：关键字匹配手机号或会员名称，按创建日期与状态筛选
    /// </summary>
    private IQueryable<EquityCardExchange> Filter(EquityCardExchangePageRequestDto input)
    {
        // The end bound is midnight after the end date and is exclusive, so every exchange created
        // on the end date is included.
        var query = dbContext.EquityCardExchanges.Where(e => e.SiteCode == input.SiteCode
            && (input.StartDate == null || e.CreationTime >= input.StartDate)
            && (input.EndDate == null || e.CreationTime < input.EndDate.Value.Date.AddDays(1))
            && (input.Status == null || e.Status == input.Status));
        // UserName can be null and is checked before Contains; Mobile is matched directly.
        return string.IsNullOrWhiteSpace(input.Keyword)
            ? query
            : query.Where(e => e.Mobile.Contains(input.Keyword) || (e.UserName != null && e.UserName.Contains(input.Keyword)));
    }

    /// <summary>
    /// 查出兑换并带上权益卡名称与邀请人名称
    /// </summary>
    private async Task<List<T>> ListAsync<T>(IQueryable<EquityCardExchange> query) =>
        (await query.Select(e => new
        {
            Exchange = e,
            Names = new
            {
                EquityCardName = dbContext.EquityCards.Where(c => c.Id == e.EquityCardId).Select(c => c.Name).FirstOrDefault(),
                InviterName = dbContext.Users.Where(u => u.Id == e.InviterId).Select(u => u.Name ?? u.UserName).FirstOrDefault()
            }
        }).ToListAsync()).Select(r => r.Exchange.MapTo<T>(r.Names)).ToList();
}
