using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 权益卡（会员端）：启用的权益卡分页与详情，详情带当前用户此卡的最新记录
/// </summary>
public class EquityCardsAppService(ShopDbContext dbContext) : ApplicationService, IEquityCardsAppService
{
    public async Task<ResponseData<PagedResultDto<EquityCardsPageResponseDto>>> GetPageFunctionAsync(EquityCardsPageRequestDto input) =>
        ResponseData<PagedResultDto<EquityCardsPageResponseDto>>.Success(
            await dbContext.EquityCards.PageAsync<EquityCardsPageResponseDto>(input.SiteCode, input.Keyword, Status.Enable, input));

    public Task<ResponseData<PagedResultDto<EquityCardsPageResponseDto>>> GetPageFunctionAsyncTest(EquityCardsPageRequestDto input) =>
        GetPageFunctionAsync(input);

    // 邀请人留给分销关系（IEquityCardDistributionUserRelationshipAppService.CreateAsync，尚未实现），微信 code 即调用者 openid，此处均不用
    public Task<ResponseData<EquityCardsResponseDto>> SelectAsync(Guid? id, string inviter, string code) => DetailAsync(id);

    public Task<ResponseData<EquityCardsResponseDto>> SelectAsyncTest(Guid id, string inviterCode, string code) => DetailAsync(id);

    public Task<ResponseData<EquityCardsResponseDto>> SelectFunctionAsync(Guid? id, string code) => DetailAsync(id);

    /// <summary>
    /// 启用的权益卡详情（未给 id 时取排序最前的一张）
    /// </summary>
    private async Task<ResponseData<EquityCardsResponseDto>> DetailAsync(Guid? id)
    {
        var card = await dbContext.EquityCards.Where(c => c.Status == Status.Enable && (id == null || c.Id == id))
            .OrderBy(c => c.Sort).ThenByDescending(c => c.CreationTime).FirstOrDefaultAsync();
        if (card == null)
        {
            return ResponseData<EquityCardsResponseDto>.Fail("权益卡不存在", 404);
        }

        var userId = CurrentUser.Id;
        var record = await dbContext.EquityCardRecords.Where(r => r.UserId == userId && r.EquityCardId == card.Id && !r.IsDeleted && r.PayStatus == PaymentStatus.Paid)
            .OrderByDescending(r => r.CreateDate).FirstOrDefaultAsync();
        var dto = card.MapTo<EquityCardsResponseDto>();
        dto.LastRecord = record?.MapTo<EquityCardRecordsDto>()!;
        return ResponseData<EquityCardsResponseDto>.Success(dto);
    }
}
