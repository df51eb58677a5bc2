/*
 * Turns one paid equity-card record into distribution earnings for the buyer's first- and
 * second-layer inviters, at most once per record. The method flags the buyer's inviter
 * relationships as having bought and re-evaluates levels through the db context. It then adds one
 * earning row per inviter in layers 1 and 2. The earnings query, filtered by record id, both
 * guards against writing twice and supplies the inviter ids that are returned.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 权益卡分销：已支付的权益卡记录给购卡会员的第一、二级邀请人按其等级记下收益（同一记录只算一次）
/// </summary>
public class EquityCardsDistributionAppService(ShopDbContext dbContext) : ApplicationService, IEquityCardsDistributionAppService
{
    /// <summary>
    /// 购卡会员标记为已购卡并重新评定等级；各邀请人先按此单重新评定等级，再得：佣金 = 订单金额 × 等级该层提成比例%，
    /// 直接邀请人另得等级的奖励（邀请奖励），此单使邀请人升到非默认的新等级（与不计此单时的等级相比）时另得新等级的奖励（升级奖励）
    /// </summary>
    public async Task<ResponseData<EquityCardDistributionCapitalCalResponseDto>> DistributionCapitalCalAsync(Guid userId, string orderNo, Guid recordId, string siteCode)
    {
        // The record must match the user, the order number and the id, and it must be paid;
        // anything else returns 404 and changes nothing.
        var record = await dbContext.EquityCardRecords.FirstOrDefaultAsync(r => r.Id == recordId && r.UserId == userId && r.OrderNo == orderNo && r.PayStatus == PaymentStatus.Paid);
        if (record == null)
        {
            return ResponseData<EquityCardDistributionCapitalCalResponseDto>.Fail("已支付的权益卡记录不存在", 404);
        }

        var earnings = dbContext.EquityCardDistributionEarnings.Where(e => e.RecordId == recordId);
        // Earnings are written only when none exist yet for this record, so a repeated call skips
        // straight to reading the stored rows.
        if (!await earnings.AnyAsync())
        {
            var inviters = await dbContext.EquityCardDistributionUserRelationships.Where(r => r.SiteCode == siteCode && r.UserId == userId).ToListAsync();
            // 不计此单（尚未标记购卡、不计此记录）时各邀请人的等级
            var without = new Dictionary<Guid, Guid?>();
            foreach (var r in inviters.Where(r => r.Layer <= 2)) without[r.InviterId] = (await dbContext.LevelAsync(r.InviterId, siteCode, recordId))?.Id;
            // Every relationship of the buyer is flagged, including layers above 2, but only
            // layers 1 and 2 produce earnings.
            inviters.ForEach(r => (r.IsBuyCard, r.EquityCardId) = (true, record.EquityCardId));
            await dbContext.EvaluateLevelAsync(userId, siteCode);
            // The flags and the buyer's new level are saved before the inviters are re-evaluated,
            // so those evaluations run against the stored state.
            await dbContext.SaveChangesAsync();
            foreach (var r in inviters.Where(r => r.Layer <= 2))
            {
                var level = await dbContext.EvaluateLevelAsync(r.InviterId, siteCode);
                var config = level?.ReadConfig();
                // Missing level, config or layer entry all give 0%. For example, Money 199 at 10%
                // gives Math.Round(199 × 10 / 100, 2) = 19.90.
                var percent = config?.CommissionConfigList?.FirstOrDefault(c => c.Layer == r.Layer)?.Percent ?? 0;
                dbContext.EquityCardDistributionEarnings.Add(new EquityCardDistributionEarning
                {
                    Id = Guid.NewGuid(), SiteCode = siteCode, UserId = r.InviterId, BuyerUserId = userId, RecordId = recordId, OrderNo = orderNo, EquityCardId = record.EquityCardId,
                    Money = record.Money ?? 0, Layer = r.Layer, DistributionLevelId = level?.Id, Commission = Math.Round((record.Money ?? 0) * percent / 100, 2),
                    InvitedBonus = r.Layer == 1 ? config?.Bonus ?? 0 : 0, LevelBonus = level is { IsDefault: false } && level.Id != without[r.InviterId] ? config!.Bonus : 0,
                    CreationTime = DateTime.Now
                });
            }
            await dbContext.SaveChangesAsync();
        }

        // The query built above runs again here, so it also returns rows saved just now; a layer
        // with no earning is reported as Guid.Empty.
        var paid = await earnings.ToListAsync();
        return ResponseData<EquityCardDistributionCapitalCalResponseDto>.Success(new EquityCardDistributionCapitalCalResponseDto
        {
            FirstInvitedId = paid.FirstOrDefault(e => e.Layer == 1)?.UserId ?? Guid.Empty, SecondInvitedId = paid.FirstOrDefault(e => e.Layer == 2)?.UserId ?? Guid.Empty
        });
    }
}
