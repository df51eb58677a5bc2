/*
 * Admin create, edit, status, page, detail and delete for equity cards on the shop database
 * context. Each write loads the card by primary key, changes it and saves at once. An unknown id
 * gives a 404 Fail with the shared not-found text. Create and update build entities through MapTo
 * with an anonymous object of extra values. Paging is handed to a PageAsync extension with site,
 * keyword and status.
 */
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 权益卡后台管理：创建、编辑、启用/禁用、分页、详情、删除
/// </summary>
public class EquityCardAdminAppService(ShopDbContext dbContext) : ApplicationService, IEquityCardAdminAppService
{
    private const string NotFound = "权益卡不存在";

    public async Task<ResponseData<EquityCardsCreateResponseDto>> CreateFunctionAdminAsync(EquityCardsCreateRequestDto input)
    {
        // The id and creation time are produced on the server, using local time, and do not come
        // from the request.
        var card = input.MapTo<EquityCard>(new { Id = Guid.NewGuid(), CreationTime = DateTime.Now });
        dbContext.EquityCards.Add(card);
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardsCreateResponseDto>.Success(new EquityCardsCreateResponseDto { Id = card.Id, Result = true });
    }

    public async Task<ResponseData<EquityCardsUpdateResponseDto>> UpdateFunctionAdminAsync(Guid id, EquityCardsUpdateRequestDto input)
    {
        // FindAsync may return a card this context already tracks without querying. The select,
        // status and delete methods use the same primary-key lookup.
        var card = await dbContext.EquityCards.FindAsync(id);
        if (card == null)
        {
            return ResponseData<EquityCardsUpdateResponseDto>.Fail(NotFound, 404);
        }

        // 编辑请求不带站点与图片、未给名称或代码时沿用原值；销售计数不由编辑改写
        dbContext.Entry(card).CurrentValues.SetValues(input.MapTo<EquityCard>(new
        {
            card.Id, card.SiteCode, card.ICO, card.CreationTime, Name = input.Name ?? card.Name, Code = input.Code ?? card.Code, card.TotalPayCount, card.TotalPayMoney
        }));
        // SetValues copies the mapped values onto the tracked card, and only the properties whose
        // values changed are written on save.
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardsUpdateResponseDto>.Success(new EquityCardsUpdateResponseDto { Id = id, Result = true });
    }

    public async Task<ResponseData<EquityCardsUpdateStatusResponseDto>> UpdateEquityCardStatusFunctionAdminAsync(EquityCardsUpdateStatusRequestDto input)
    {
        var card = await dbContext.EquityCards.FindAsync(input.EquityCardsId);
        if (card == null)
        {
            return ResponseData<EquityCardsUpdateStatusResponseDto>.Fail(NotFound, 404);
        }

        // Only Status is changed; all other fields of the card are left as they are.
        card.Status = input.Status;
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardsUpdateStatusResponseDto>.Success(new EquityCardsUpdateStatusResponseDto { Result = true });
    }

    /// <summary>
    /// The page is wrapped in Success even when no card matches.
    /// </summary>
    public async Task<ResponseData<PagedResultDto<EquityCardsPageResponseDto>>> GetPageFunctionAdminAsync(EquityCardsPageRequestDto input) =>
        ResponseData<PagedResultDto<EquityCardsPageResponseDto>>.Success(
            await dbContext.EquityCards.PageAsync<EquityCardsPageResponseDto>(input.SiteCode, input.Keyword, input.Status, input));

    public async Task<ResponseData<EquityCardsDto>> SelectFunctionAdminAsync(Guid id)
    {
        var card = await dbContext.EquityCards.FindAsync(id);
        return card == null
            ? ResponseData<EquityCardsDto>.Fail(NotFound, 404)
            : ResponseData<EquityCardsDto>.Success(card.MapTo<EquityCardsDto>());
    }

    public async Task<ResponseData<EquityCardsDeleteResponseDto>> DeleteFunctionAdminAsync(Guid equityCardId)
    {
        var card = await dbContext.EquityCards.FindAsync(equityCardId);
        if (card == null)
        {
            return ResponseData<EquityCardsDeleteResponseDto>.Fail(NotFound, 404);
        }

        // The card is removed from the tracked set, and the removal is saved straight away.
        dbContext.EquityCards.Remove(card);
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardsDeleteResponseDto>.Success(new EquityCardsDeleteResponseDto { Result = true });
    }
}
