/*
 * Member-side redemption of an equity-card exchange code. The code is matched together with the
 * card and mobile, checked for use and expiry, and then turned into a paid card record. The same
 * save marks the code as used and adds to the card's sales totals.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 权益卡兑换（会员端）：凭手机号与兑换码兑换，得到一条权益卡记录
/// </summary>
public class EquityCardExchangeAppService(ShopDbContext dbContext) : ApplicationService, IEquityCardExchangeAppService
{
    public async Task<ResponseData<EquityCardExchangeResponseDto>> EquityCardExchangeFunctionAsync(EquityCardExchangeRequestDto input)
    {
        // Redemption needs a signed-in user, since the record is created for that user's id.
        if (CurrentUser.Id is not { } userId)
        {
            return ResponseData<EquityCardExchangeResponseDto>.Fail("请先登录", 401);
        }

        // VerificationCode 即后台登记时生成的兑换码
        var exchange = await dbContext.EquityCardExchanges.FirstOrDefaultAsync(e =>
            e.EquityCardId == input.EquityCardId && e.Mobile == input.Mobile && e.Code == input.VerificationCode);
        // The exchange must match card id, mobile and code all at once; a missing exchange or a
        // missing card both report that the code does not exist.
        var card = exchange == null ? null : await dbContext.EquityCards.FindAsync(exchange.EquityCardId);
        if (exchange == null || card == null)
        {
            return ResponseData<EquityCardExchangeResponseDto>.Fail("兑换码不存在", 404);
        }
        // Only codes in the not-exchanged state can be redeemed, so a code works once.
        if (exchange.Status != EquityCardExchangeStatus.NotExchanged)
        {
            return ResponseData<EquityCardExchangeResponseDto>.Fail("兑换码已使用", 400);
        }

        // The validity window starts from the registered buy date, or from now when none was set;
        // an end already in the past rejects the code.
        var (start, end) = card.Validity(exchange.BuyDate ?? DateTime.Now);
        if (end < DateTime.Now)
        {
            return ResponseData<EquityCardExchangeResponseDto>.Fail("兑换码已过期", 400);
        }

        // The record is created already paid, with the exchange's pay amount as its money.
        var record = new EquityCardRecord
        {
            Id = Guid.NewGuid(), SiteCode = exchange.SiteCode, UserId = userId, UserName = CurrentUser.UserName, EquityCardId = card.Id,
            EquityCardName = card.Name, ValidityStartTime = start, ValidityEndTime = end, Config = card.Config, Remark = "兑换码兑换",
            Money = exchange.PayAmount, PayStatus = PaymentStatus.Paid, CreateDate = DateTime.Now
        };
        dbContext.EquityCardRecords.Add(record);
        exchange.Status = EquityCardExchangeStatus.Exchanged;
        exchange.UserId = userId;
        (exchange.ValidStartTime, exchange.ValidEndTime) = (start, end);
        // The card's paid count and money totals grow as they would for a purchase.
        card.TotalPayCount++;
        card.TotalPayMoney += exchange.PayAmount;
        // The record, the exchange status and the card totals are saved together.
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardExchangeResponseDto>.Success(new EquityCardExchangeResponseDto { Result = true, RecordId = record.Id });
    }
}
