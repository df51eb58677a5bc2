/*
 * Manages activity pages for the back office through ShopDbContext. It lists pages for one site
 * and channel with optional filters, and it creates, edits, deletes, reads, switches status and
 * copies pages. Update, delete and status changes all go through ChangeAsync: it loads a tracked
 * page by id, applies a delegate to it, saves, and answers 404 with NotFound when no page has that
 * id. Create and update both assign content through Fill, so the two always write the same fields.
 * Copy reads the page untracked and adds it again under a new id.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 活动页服务（后台）：分页、新建、编辑、删除、详情、改状态、复制
/// </summary>
public class ShopActivityPageAdminAppService(ShopDbContext dbContext) : ApplicationService, IShopActivityPageAdminAppService
{
    /// <summary>
    /// The public service returns this same message, both when a page is missing and when it is not
    /// enabled.
    /// </summary>
    public const string NotFound = "活动页不存在";

    public async Task<ResponseData<PagedResultDto<GetShopActivityPageResponseDto>>> GetShopActivityPageAsync(GetShopActivityPageRequestDto input)
    {
        // Site and channel always limit the list. The optional filters below can only narrow it
        // further.
        var query = dbContext.ShopActivityPages.Where(p => p.SiteCode == input.SiteCode && p.ChannelCode == input.ChannelCode);
        if (!string.IsNullOrWhiteSpace(input.Keyword))
        {
            // The keyword is matched as a substring of Name, inside the database query.
            query = query.Where(p => p.Name.Contains(input.Keyword));
        }
        if (input.Status.HasValue)
        {
            query = query.Where(p => p.Status == input.Status);
        }
        if (input.Type.HasValue)
        {
            query = query.Where(p => p.Type == input.Type);
        }

        // Pages with a higher Sort come first, then the newest. List rows leave out Config, which
        // only the detail returns. PagedAsync takes its paging values from input.
        return await query.OrderByDescending(p => p.Sort).ThenByDescending(p => p.CreationTime)
            .Select(p => new GetShopActivityPageResponseDto
            {
                Id = p.Id, Name = p.Name, Thumb = p.Thumb, Synopsis = p.Synopsis, Code = p.Code, Status = p.Status, Type = p.Type, Sort = p.Sort
            })
            .PagedAsync(input);
    }

    public async Task<ResponseData<CreateShopActivityPageResponseDto>> CreateShopActivityPageAsync(CreateShopActivityPageRequestDto input)
    {
        // Only the identity, site, channel and creation time are set here. Fill supplies every
        // content field.
        var page = new ShopActivityPage { Id = Guid.NewGuid(), SiteCode = input.SiteCode, ChannelCode = input.ChannelCode, CreationTime = DateTime.Now };
        Fill(page, input.Name, input.Code, input.Thumb, input.Synopsis, input.Config, input.Sort, input.Status, input.Type);
        dbContext.ShopActivityPages.Add(page);
        await dbContext.SaveChangesAsync();
        return ResponseData<CreateShopActivityPageResponseDto>.Success(new CreateShopActivityPageResponseDto { Result = true });
    }

    /// <summary>
    /// All eight content fields are overwritten with the request's values. SiteCode, ChannelCode
    /// and CreationTime keep their stored values.
    /// </summary>
    public Task<ResponseData<UpdateShopActivityPageResponseDto>> UpdateShopActivityPageAsync(Guid id, UpdateShopActivityPageRequestDto input) =>
        ChangeAsync(id, page => Fill(page, input.Name, input.Code, input.Thumb, input.Synopsis, input.Config, input.Sort, input.Status, input.Type),
            new UpdateShopActivityPageResponseDto { Result = true });

    /// <summary>
    /// Remove only marks the tracked page. The delete is written by the SaveChangesAsync inside
    /// ChangeAsync.
    /// </summary>
    public Task<ResponseData<DeleteShopActivityPageResponseDto>> DeleteShopActivityPageAsync(Guid id) =>
        ChangeAsync(id, page => dbContext.ShopActivityPages.Remove(page), new DeleteShopActivityPageResponseDto { Result = true });

    public async Task<ResponseData<GetShopActivityPageInfoResponseDto>> GetShopActivityPageInfoAsync(Guid id)
    {
        // Unlike the public service, this looks a page up by key whatever its status.
        var p = await dbContext.ShopActivityPages.FindAsync(id);
        return p == null
            ? ResponseData<GetShopActivityPageInfoResponseDto>.Fail(NotFound, 404)
            : ResponseData<GetShopActivityPageInfoResponseDto>.Success(new GetShopActivityPageInfoResponseDto
            {
                Id = p.Id, Name = p.Name, Thumb = p.Thumb, Synopsis = p.Synopsis, Code = p.Code, Config = p.Config, Status = p.Status, Type = p.Type, Sort = p.Sort
            });
    }

    public Task<ResponseData<UpdateShopActivityPageStatusResponseDto>> UpdateShopActivityPageStatusAsync(Guid id, UpdateShopActivityPageStatusRequestDto input) =>
        ChangeAsync(id, page => page.Status = input.Status, new UpdateShopActivityPageStatusResponseDto { Result = true });

    /// <summary>
    /// 复制：以同样的内容新建一个活动页（接口未给新名称，沿用原名称）
    /// </summary>
    public async Task<ResponseData<CopyShopActivityPageResponseDto>> CopyShopActivityPageAsync(Guid id)
    {
        // AsNoTracking makes the loaded object untracked, so changing its Id and calling Add
        // inserts a new row instead of editing the key of a tracked entity. The copy keeps every
        // other field, including Name, Code and Status.
        var page = await dbContext.ShopActivityPages.AsNoTracking().FirstOrDefaultAsync(p => p.Id == id);
        if (page == null)
        {
            return ResponseData<CopyShopActivityPageResponseDto>.Fail(NotFound, 404);
        }

        page.Id = Guid.NewGuid();
        page.CreationTime = DateTime.Now;
        dbContext.ShopActivityPages.Add(page);
        await dbContext.SaveChangesAsync();
        return ResponseData<CopyShopActivityPageResponseDto>.Success(new CopyShopActivityPageResponseDto { Result = true });
    }

    // 改动活动页并保存；不存在时答 404
    private async Task<ResponseData<T>> ChangeAsync<T>(Guid id, Action<ShopActivityPage> change, T result)
    {
        // FindAsync returns a tracked entity, so the changes the delegate makes are picked up by
        // SaveChangesAsync.
        var page = await dbContext.ShopActivityPages.FindAsync(id);
        if (page == null) return ResponseData<T>.Fail(NotFound, 404);
        // The delegate runs before the save. For a delete, it is the delegate that marks the page
        // for removal.
        change(page);
        await dbContext.SaveChangesAsync();
        return ResponseData<T>.Success(result);
    }

    /// <summary>
    /// Only content fields are set here. The caller has already set the id, site, channel and
    /// creation time.
    /// </summary>
    private static void Fill(ShopActivityPage page, string name, string code, string thumb, string synopsis, string config, int sort, Status status, ActivityPageType type)
    {
        (page.Name, page.Code, page.Thumb, page.Synopsis, page.Config) = (name, code, thumb, synopsis, config);
        (page.Sort, page.Status, page.Type) = (sort, status, type);
    }
}
