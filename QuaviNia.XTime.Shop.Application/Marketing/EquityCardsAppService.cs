/*
 * Answers the member side with a page of enabled equity cards and card details. DetailAsync picks
 * an enabled card and attaches the caller's latest paid record. The Select variants call
 * DetailAsync first. Through JoinAsync they may then register the caller under an inviter with the
 * distribution relationship service before returning the same details.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Distribution.Dto;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 权益卡（会员端）：启用的权益卡分页与详情，详情带当前用户此卡的最新记录
/// </summary>
public class EquityCardsAppService(ShopDbContext dbContext, IEquityCardDistributionUserRelationshipAppService relationships) : ApplicationService, IEquityCardsAppService
{
    /// <summary>
    /// Passes the site, keyword and enabled status to PageAsync and wraps the resulting page as a
    /// success.
    /// </summary>
    public async Task<ResponseData<PagedResultDto<EquityCardsPageResponseDto>>> GetPageFunctionAsync(EquityCardsPageRequestDto input) =>
        ResponseData<PagedResultDto<EquityCardsPageResponseDto>>.Success(
            await dbContext.EquityCards.PageAsync<EquityCardsPageResponseDto>(input.SiteCode, input.Keyword, Status.Enable, input));

    public Task<ResponseData<PagedResultDto<EquityCardsPageResponseDto>>> GetPageFunctionAsyncTest(EquityCardsPageRequestDto input) =>
        GetPageFunctionAsync(input);

    // 邀请人（用户Id 或邀请码）经分销关系 CreateAsync 记下：已登录会员加入其下（被拒时照常答详情）；微信 code 即调用者 openid，此处不用
    public async Task<ResponseData<EquityCardsResponseDto>> SelectAsync(Guid? id, string inviter, string code) => await JoinAsync(await DetailAsync(id), inviter);

    public async Task<ResponseData<EquityCardsResponseDto>> SelectAsyncTest(Guid id, string inviterCode, string code) => await JoinAsync(await DetailAsync(id), inviterCode);

    public Task<ResponseData<EquityCardsResponseDto>> SelectFunctionAsync(Guid? id, string code) => DetailAsync(id);

    private async Task<ResponseData<EquityCardsResponseDto>> JoinAsync(ResponseData<EquityCardsResponseDto> detail, string? inviter)
    {
        // All three must hold: the card was found, an inviter is given, and the caller is signed
        // in; otherwise no relationship is created and the details come back unchanged.
        if (detail.Data is { } card && !string.IsNullOrEmpty(inviter) && CurrentUser.Id is { } userId)
        {
            // The card's site code scopes the new relationship, and the inviter string is passed
            // as the inviter code whether it is a user id or a code.
            await relationships.CreateAsync(new DistributionUserRelationshipCreateRequestDto { siteCode = card.SiteCode, userId = userId, inviterCode = inviter });
        }
        return detail;
    }

    /// <summary>
    /// 启用的权益卡详情（未给 id 时取排序最前的一张）
    /// </summary>
    private async Task<ResponseData<EquityCardsResponseDto>> DetailAsync(Guid? id)
    {
        // Without an id the lowest Sort wins, with ties going to the newest card; with an id the
        // card must still be enabled, so a disabled card gives 404.
        var card = await dbContext.EquityCards.Where(c => c.Status == Status.Enable && (id == null || c.Id == id))
            .OrderBy(c => c.Sort).ThenByDescending(c => c.CreationTime).FirstOrDefaultAsync();
        if (card == null)
        {
            return ResponseData<EquityCardsResponseDto>.Fail("权益卡不存在", 404);
        }

        var userId = CurrentUser.Id;
        // Only paid, non-deleted records of this card count, and the newest by CreateDate is
        // taken.
        var record = await dbContext.EquityCardRecords.Where(r => r.UserId == userId && r.EquityCardId == card.Id && !r.IsDeleted && r.PayStatus == PaymentStatus.Paid)
            .OrderByDescending(r => r.CreateDate).FirstOrDefaultAsync();
        var dto = card.MapTo<EquityCardsResponseDto>();
        // LastRecord stays null when the caller has no such record.
        dto.LastRecord = record?.MapTo<EquityCardRecordsDto>()!;
        return ResponseData<EquityCardsResponseDto>.Success(dto);
    }
}
