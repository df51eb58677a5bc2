/*
 * Sells equity cards and keeps members' card records. A purchase prices the card, creates a BaoFu
 * payment order and saves an unpaid record that carries the trade number. The payment notice later
 * finds that record by id, trade number and order number, marks it paid and restarts its validity
 * from the payment time. It then updates the card's sales totals, grants gift points and triggers
 * distribution earnings. Reads and updates are limited to the signed-in member's own records, and
 * a record counts as a held card only once it is paid and not deleted.
 */
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using QuaviNia.BaoFu.Payment;
using QuaviNia.BaoFu.Payment.Dtos;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto;
using QuaviNia.XTime.Shop.Order;
using QuaviNia.XTime.Shop.Shop.Dto;
using QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;
using QuaviNia.XTime.Shop.User.Dto;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 会员记录：会员购卡（经宝付下单，支付回调后生效并赠送积分）、记录的创建、查询与更新
/// </summary>
public class EquityCardRecordsAppService(ShopDbContext dbContext, BaoFuPaymentClient baoFu, IEquityCardsDistributionAppService distribution)
    : ApplicationService, IEquityCardRecordsAppService
{
    private const string NotFound = "权益卡记录不存在";
    private const string CardNotFound = "权益卡不存在";

    public async Task<ResponseData<EquityCardRecordsCreateUpdateResponseDto>> CreateEquityCardRecordsFunctionAsync(EquityCardRecordsCreateDto input)
    {
        var card = await dbContext.EquityCards.FindAsync(input.EquityCardId);
        if (card == null)
        {
            return ResponseData<EquityCardRecordsCreateUpdateResponseDto>.Fail(CardNotFound, 404);
        }

        // 新建的记录与下单一样未支付，支付回调后才是会员持有的卡；未给站点、卡名时取自权益卡
        var record = input.MapTo<EquityCardRecord>(new
        {
            Id = Guid.NewGuid(), SiteCode = input.SiteCode ?? card.SiteCode, EquityCardName = input.EquityCardName ?? card.Name, Config = (string?)null,
            PayStatus = PaymentStatus.Unpaid, CreateDate = input.CreateDate == default ? DateTime.Now : input.CreateDate
        });
        // Config is set to null in the mapping overrides and copied from the input here; a default
        // CreateDate was replaced by the current time.
        record.Config = input.Config;
        dbContext.EquityCardRecords.Add(record);
        await dbContext.SaveChangesAsync();
        return ResponseData<EquityCardRecordsCreateUpdateResponseDto>.Success(new EquityCardRecordsCreateUpdateResponseDto { Result = true, RecordId = record.Id });
    }

    public async Task<ResponseData<EquityCardRecordsDto>> GetLatestRecordFunctionAsync(EquityCardRecordsLatestRequestDto input)
    {
        if (CurrentUser.Id is not { } userId)
        {
            return ResponseData<EquityCardRecordsDto>.Fail("请先登录", 401);
        }

        // Code 为权益卡代码
        var record = await dbContext.EquityCardRecords
            .Where(r => r.UserId == userId && r.SiteCode == input.SiteCode && r.PayStatus == PaymentStatus.Paid && !r.IsDeleted
                        && (input.EquityCardId == null || r.EquityCardId == input.EquityCardId)
                        && (string.IsNullOrEmpty(input.Code) || dbContext.EquityCards.Any(c => c.Id == r.EquityCardId && c.Code == input.Code)))
            .OrderByDescending(r => r.CreateDate).FirstOrDefaultAsync();
        // The match is the most recently created paid, undeleted record; EquityCardId and Code
        // narrow the search only when they are given, and no match answers 404.
        return Found(record);
    }

    public async Task<ResponseData<OrderPayResponseDto>> CreateOrderFunctionAsync(EquityCardOrderCreateDto input)
    {
        if (CurrentUser.Id is not { } userId)
        {
            return ResponseData<OrderPayResponseDto>.Fail("请先登录", 401);
        }

        // This price is charged and stored as the record's Money, which the payment notice amount
        // is later checked against.
        var (card, price) = await PriceAsync(input.EquityCardId, input.Config);
        if (card == null)
        {
            return ResponseData<OrderPayResponseDto>.Fail(CardNotFound, 404);
        }

        // 记录的配置取权益卡的配置，附加信息（会员填写的资料）取会员所选
        var config = JsonNode.Parse(card.Config ?? "{}")!.AsObject();
        // A card without config starts from an empty JSON object; AdditionalInformation from the
        // card is replaced, and a null input writes a JSON null.
        config["AdditionalInformation"] = input.Config?.AdditionalInformation;
        // This validity is provisional; the payment notice recomputes it from the payment time.
        var (start, end) = card.Validity(DateTime.Now);
        // OrderNo is EC, then the time to the millisecond in 17 digits, then a random number from
        // 1000 to 9999; InviterId is the member's direct (Layer 1) inviter in this site, or null.
        var record = new EquityCardRecord
        {
            Id = Guid.NewGuid(), SiteCode = input.SiteCode, UserId = userId, UserName = CurrentUser.UserName, EquityCardId = card.Id,
            EquityCardName = card.Name, ValidityStartTime = start, ValidityEndTime = end, Config = config.ToJsonString(), Remark = "购买",
            OrderNo = $"EC{DateTime.Now:yyyyMMddHHmmssfff}{Random.Shared.Next(1000, 10000)}", Money = price, PayStatus = PaymentStatus.Unpaid,
            CreateDate = DateTime.Now,
            InviterId = await dbContext.EquityCardDistributionUserRelationships.Where(r => r.SiteCode == input.SiteCode && r.UserId == userId && r.Layer == 1)
                .Select(r => (Guid?)r.InviterId).FirstOrDefaultAsync()
        };
        // The payment order is created before anything is added or saved, so a throwing call
        // writes no record; the notify URL carries the record id that the callback receives as
        // appId.
        var pay = await baoFu.UnifiedOrderCreateAsync(new UnifiedOrderCreateRequestDto
        {
            OutTradeNo = record.OrderNo, TotalAmount = price, Subject = card.Name, PayerId = input.ClientId,
            NotifyUrl = $"/api/shop/equity-card-records/order-pay-callback-function?appId={record.Id}"
        });
        record.TradeNo = pay.TradeNo;
        dbContext.EquityCardRecords.Add(record);
        await dbContext.SaveChangesAsync();
        // BaoFu's returned values are passed to the client to launch payment; the amount is
        // formatted with two decimals, so 80 becomes "80.00".
        return ResponseData<OrderPayResponseDto>.Success(new OrderPayResponseDto
        {
            Data = new Dictionary<string, string>
            {
                ["appId"] = record.Id.ToString(), ["orderNo"] = record.OrderNo, ["tradeNo"] = pay.TradeNo!, ["totalAmount"] = price.ToString("0.00"),
                ["txnState"] = pay.TxnState!, ["timeStamp"] = pay.ChlRetParam!.TimeStamp!, ["nonceStr"] = pay.ChlRetParam.NonceStr!,
                ["package"] = pay.ChlRetParam.Package!, ["signType"] = pay.ChlRetParam.SignType!, ["paySign"] = pay.ChlRetParam.PaySign!
            }
        });
    }

    /// <summary>
    /// 宝付支付成功通知（appId 为下单时的记录Id，正文为宝付的通知，交易号与订单号须为下单时的）：交易成功且实付金额（分）等于开通金额时
    /// 记录自此生效、赠送积分、给邀请人记下分销收益；重复或未知的通知不做改动
    /// </summary>
    public async Task<OrderPayCallbackResponseDto> OrderPayCallbackFunctionAsync(Guid appId, ShopOrderPayBfCallBackRequestDto input)
    {
        // Matching on the stored TradeNo and OrderNo as well as the id turns away notices that
        // belong to another order.
        var record = await dbContext.EquityCardRecords
            .FirstOrDefaultAsync(r => r.Id == appId && r.TradeNo != null && r.TradeNo == input.TradeNo && r.OrderNo == input.OutTradeNo);
        if (record == null)
        {
            return new OrderPayCallbackResponseDto { code = "FAIL", message = NotFound };
        }
        // A record already past Unpaid answers SUCCESS without any change, so a repeated notice
        // alters nothing.
        if (record.PayStatus != PaymentStatus.Unpaid)
        {
            return new OrderPayCallbackResponseDto { code = "SUCCESS", message = "已处理" };
        }
        // The amount check compares against the stored Money, treated as 0 when null.
        if (input.PayNoticeError(record.Money ?? 0) is { } error)
        {
            return new OrderPayCallbackResponseDto { code = "FAIL", message = error };
        }

        record.PayStatus = PaymentStatus.Paid;
        record.PayTime = DateTime.Now;
        // Validity restarts at PayTime, and the card's totals grow by one purchase and by this
        // record's money; a card that can no longer be found skips this step.
        if (await dbContext.EquityCards.FindAsync(record.EquityCardId) is { } card)
        {
            (record.ValidityStartTime, record.ValidityEndTime) = card.Validity(record.PayTime.Value);
            card.TotalPayCount++;
            card.TotalPayMoney += record.Money ?? 0;
        }
        // Points come from the config saved on the record at purchase time, not from the card's
        // current config, and only a positive amount is granted.
        if (EquityCardRecordQueries.ReadConfig(record.Config)?.Gifts?.PresentPoints is > 0 and var points)
        {
            await dbContext.AddUserPointsAsync(record.UserId, record.SiteCode, (int)points, PointSource.EquityCard, $"开通权益卡{record.EquityCardName}");
        }
        // Changes are saved before the distribution call, so the payment stays recorded even if
        // that call fails afterwards.
        await dbContext.SaveChangesAsync();
        await distribution.DistributionCapitalCalAsync(record.UserId, record.OrderNo!, record.Id, record.SiteCode);
        return new OrderPayCallbackResponseDto { code = "SUCCESS", message = "OK" };
    }

    public Task<ResponseData<EquityCardRecordsDto>> GetEquityCardRecordFunctionAsync(Guid id) => GetByIdAsync(id);

    /// <summary>
    /// 会员更新自己的记录：与下单时一样只取会员所填的附加信息，权益、赠礼等仍为记录原有的配置；他人的记录答不存在
    /// </summary>
    public async Task<ResponseData<EquityCardRecordsCreateUpdateResponseDto>> UpdateEquityCardRecordsFunctionAsync(EquityCardRecordsUpdateDto input)
    {
        // Filtering by CurrentUser.Id makes another member's record, or any record when signed
        // out, look missing.
        var record = await dbContext.EquityCardRecords.FirstOrDefaultAsync(r => r.Id == input.RecordId && r.UserId == CurrentUser.Id);
        // Only AdditionalInformation is replaced; the rest of the stored config goes back
        // unchanged to UpdateRecordAsync, and a false result from it also answers 404.
        var config = JsonNode.Parse(record?.Config ?? "{}")!.AsObject();
        config["AdditionalInformation"] = input.Config.AdditionalInformation;
        return record != null && await dbContext.UpdateRecordAsync(input.RecordId, config, input.UpdateType)
            ? ResponseData<EquityCardRecordsCreateUpdateResponseDto>.Success(new EquityCardRecordsCreateUpdateResponseDto { Result = true, RecordId = input.RecordId })
            : ResponseData<EquityCardRecordsCreateUpdateResponseDto>.Fail(NotFound, 404);
    }

    public async Task<ResponseData<EquityCardPriceCalculateResponseDto>> EquityCardPriceCalculateFunctionAsync(EquityCardPriceCalculateDto input)
    {
        var (card, price) = await PriceAsync(input.EquityCardId, input.Config);
        return card == null
            ? ResponseData<EquityCardPriceCalculateResponseDto>.Fail(CardNotFound, 404)
            : ResponseData<EquityCardPriceCalculateResponseDto>.Success(new EquityCardPriceCalculateResponseDto { Price = price });
    }

    /// <summary>
    /// 登录会员自己的记录；他人的记录答不存在
    /// </summary>
    public async Task<ResponseData<EquityCardRecordsDto>> GetByIdAsync(Guid id) =>
        Found(await dbContext.EquityCardRecords.FirstOrDefaultAsync(r => r.Id == id && r.UserId == CurrentUser.Id));

    /// <summary>
    /// 会员持有的卡：只能查登录会员自己的
    /// </summary>
    public async Task<ResponseData<List<UserEquityCardsDto>>> GetRecordFunctionAsync(Guid userId)
    {
        if (CurrentUser.Id != userId)
        {
            return ResponseData<List<UserEquityCardsDto>>.Fail("只能查看自己的权益卡", 403);
        }

        var records = await dbContext.EquityCardRecords.Where(r => r.UserId == userId && r.PayStatus == PaymentStatus.Paid && !r.IsDeleted)
            .OrderByDescending(r => r.CreateDate).ToListAsync();
        return ResponseData<List<UserEquityCardsDto>>.Success(records.Select(r => r.MapTo<UserEquityCardsDto>()).ToList());
    }

    /// <summary>
    /// 开通金额：启用的权益卡的价格减去所选配置的赠送红包（至多为卡配置的红包，配置未选赠礼时取卡配置的红包），不低于 0
    /// </summary>
    private async Task<(EquityCard? Card, decimal Price)> PriceAsync(Guid cardId, EquityCardConfigDto? config)
    {
        // Cards that are not enabled count as not found, so they can neither be priced nor bought.
        var card = await dbContext.EquityCards.FirstOrDefaultAsync(c => c.Id == cardId && c.Status == Status.Enable);
        if (card == null) return (null, 0);
        var offered = EquityCardRecordQueries.ReadConfig(card.Config)?.Gifts?.PresentRedEnvelopes ?? 0;
        var chosen = config?.Gifts?.PresentRedEnvelopes ?? offered;
        // Example: a card priced 100 that offers 20 in red envelopes gives 80 when nothing is
        // chosen, 80 when 30 is chosen (capped at 20), and 100 when −5 is chosen (counted as 0); a
        // price of 10 with 20 offered is floored at 0.
        return (card, Math.Max(card.Price - (decimal)Math.Max(0, Math.Min(chosen, offered)), 0));
    }

    private static ResponseData<EquityCardRecordsDto> Found(EquityCardRecord? record) => record == null
        ? ResponseData<EquityCardRecordsDto>.Fail(NotFound, 404)
        : ResponseData<EquityCardRecordsDto>.Success(record.MapTo<EquityCardRecordsDto>());
}
