/*
 * Serves the buyer-facing distribution queries and the commission job. The three read methods
 * return a 401 failure when nobody is signed in, and otherwise scope results to the current user
 * as the earning distributor or the inviter. CommissionCalcFunctionAsync loads paid order lines in
 * a pay-date window that have no commission yet, drops fully refunded lines, and matches each
 * buyer to approved, enabled inviters. It then adds one commission row per line and inviter layer
 * that has a positive percent, settles pending rows of finished orders, and writes everything in a
 * single SaveChangesAsync.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Common.Enum;
using QuaviNia.XTime.Shop.Distribution;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Order;
using QuaviNia.XTime.Shop.Shop.Dto;
using QuaviNia.XTime.Shop.Shop.Dto.ShopDistribution;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Shop;

/// <summary>
/// 商城分销（用户端）：分销员的佣金汇总、推广订单与推广成员；佣金计算（供 job 调用）与佣金回退
/// </summary>
public class ShopDistributionAppService(ShopDbContext dbContext) : ApplicationService, IShopDistributionAppService
{
    public async Task<ResponseData<ShopDistributionUserCommissionResponseDto>> GetUserCommissionAsync(ShopDistributionUserCommissionRequestDto input)
    {
        if (CurrentUser.Id is not { } userId)
        {
            return ResponseData<ShopDistributionUserCommissionResponseDto>.Fail(DistributionAppService.SignInFirst, 401);
        }

        // Rolled-back rows are excluded, so every total covers only pending and settled
        // commission; the rows are loaded once and aggregated in memory.
        var rows = await dbContext.ShopDistributionCommissions
            .Where(c => c.SiteCode == input.SiteCode && c.UserId == userId && c.Status != ShopCommissionStatus.RollBack).ToListAsync();
        var settled = rows.Where(c => c.Status == ShopCommissionStatus.Settled).Sum(c => c.Commission);
        // 提现不在本模块（无提现记录）：已结算佣金即可提现余额与待提现佣金，已提现与待审批提现为 0
        return ResponseData<ShopDistributionUserCommissionResponseDto>.Success(new ShopDistributionUserCommissionResponseDto
        {
            WithdrawalBalance = settled, PendingWithdrawalCommission = settled, TotalCommission = rows.Sum(c => c.Commission),
            PendingSettlementCommission = rows.Where(c => c.Status == ShopCommissionStatus.Pending).Sum(c => c.Commission),
            DistributionOrderCount = rows.Select(c => c.OrderId).Distinct().Count(),
            DistributionMemberCount = await dbContext.DistributionUserRelationships.CountAsync(r => r.SiteCode == input.SiteCode && r.InviterId == userId)
        });
    }

    /// <summary>
    /// Lists commission rows where the signed-in user is the earning distributor, newest first;
    /// Layer is the inviter layer the commission was earned at.
    /// </summary>
    public async Task<ResponseData<PagedResultDto<ShopDistributionOrderPageResponseDto>>> GetShopDistributionOrderPageAsync(ShopDistributionOrderPageRequestDto input) =>
        CurrentUser.Id is not { } userId
            ? ResponseData<PagedResultDto<ShopDistributionOrderPageResponseDto>>.Fail(DistributionAppService.SignInFirst, 401)
            : await dbContext.CommissionViews(input.StartDate, input.EndDate, input.Status).Where(v => v.C.UserId == userId)
                .OrderByDescending(v => v.C.CreationTime)
                .Select(v => new ShopDistributionOrderPageResponseDto
                {
                    DistributorName = v.DistributorName!, GoodsName = v.C.GoodsName, SkuTitle = v.C.SkuTitle!, SkuName = v.C.SkuName!, SkuThumb = v.C.SkuThumb!,
                    GoodsCount = v.C.GoodsCount, ActualPrice = v.C.PayAmount, Commission = v.C.Commission, Layer = v.C.Layer, Status = v.C.Status,
                    CreateTime = v.C.CreationTime
                })
                .PagedAsync(input);

    /// <summary>
    /// Lists users invited by the current user at any layer, ordered by layer ascending and then
    /// newest relationship first; the left join keeps relationships whose user row is absent, and
    /// Name falls back to UserName.
    /// </summary>
    public async Task<ResponseData<PagedResultDto<ShopDistributionMemberPageResponseDto>>> GetShopDistributionMemberPageAsync(ShopDistributionMemberPageRequestDto input) =>
        CurrentUser.Id is not { } userId
            ? ResponseData<PagedResultDto<ShopDistributionMemberPageResponseDto>>.Fail(DistributionAppService.SignInFirst, 401)
            : await (from r in dbContext.DistributionUserRelationships
                    where r.SiteCode == input.SiteCode && r.InviterId == userId
                    join u in dbContext.Users on r.UserId equals u.Id into users
                    from u in users.DefaultIfEmpty()
                    orderby r.Layer, r.CreationTime descending
                    select new ShopDistributionMemberPageResponseDto { Name = u!.Name ?? u.UserName, Layer = r.Layer })
                .PagedAsync(input);

    /// <summary>
    /// 站点在时间范围内支付的订单：每个商品行按买家各层上级分销员（审核通过且启用）的等级配置中该层比例计佣金，记为待结算（已完成订单记为已结算），
    /// 佣金按留下的实付（商品行实付减去其退款）计，全部数量已退款的行不计；已计过的商品行不再计；并把已完成订单的待结算佣金结算
    /// </summary>
    public async Task<ResponseData<ShopDistributionCommissionCalcResultDto>> CommissionCalcFunctionAsync(DateTime beginSearchTime, DateTime endSearchTime, string siteCode)
    {
        // Any line that already has a commission row is skipped, so rerunning over overlapping
        // windows adds nothing twice; both window ends are inclusive. The includes are needed
        // because the loop reads order and total-order fields in memory.
        var lines = await dbContext.ShopOrderGoods.Include(g => g.Order).ThenInclude(o => o.TotalOrder)
            .Where(g => g.Order.TotalOrder.SiteCode == siteCode && g.Order.PaymentStatus == PaymentStatus.Paid
                        && g.Order.TotalOrder.PayDate >= beginSearchTime && g.Order.TotalOrder.PayDate <= endSearchTime
                        && !dbContext.ShopDistributionCommissions.Any(c => c.OrderGoodsId == g.Id))
            .ToListAsync();
        var ids = lines.Select(g => g.Id).ToList();
        var refunds = await dbContext.RefundsAsync(a => ids.Contains(a.OrderGoodsId));
        // Drops lines whose refunded quantity reaches the bought count: a line of 3 with 3 units
        // refunded earns nothing, while 2 refunded keeps the line with the refund money
        // subtracted.
        lines.RemoveAll(g => refunds.GetValueOrDefault(g.Id).Count >= g.Count);
        var buyers = lines.Select(g => g.Order.TotalOrder.UserId).Distinct().ToList();
        // Each row pairs a buyer with one inviter at a given layer, kept only when that inviter is
        // an approved, enabled distributor on the same site, and carries the inviter's level
        // config JSON.
        var inviters = await (from r in dbContext.DistributionUserRelationships
            where r.SiteCode == siteCode && buyers.Contains(r.UserId)
            join d in dbContext.Distributors on new { r.SiteCode, UserId = r.InviterId } equals new { d.SiteCode, d.UserId }
            where d.ReviewStatus == ReviewStatus.Approved && d.Status == Status.Enable
            join l in dbContext.DistributionLevels on d.LevelId equals l.Id
            select new { r.UserId, r.InviterId, r.Layer, l.Config }).ToListAsync();
        foreach (var g in lines)
        foreach (var i in inviters.Where(i => i.UserId == g.Order.TotalOrder.UserId))
        {
            // The percent comes from the config entry for this layer; a missing list or a missing
            // layer gives 0, and the inviter is skipped.
            var percent = DistributionLevelsAdminAppService.ReadConfig(i.Config).CommissionConfigList?.FirstOrDefault(c => c.Layer == i.Layer)?.Percent ?? 0;
            var refund = refunds.GetValueOrDefault(g.Id).Money;
            if (percent <= 0) continue;
            // Stores the layer 1 and layer 2 inviters on the tracked order line, so they are saved
            // together with the commission rows.
            if (i.Layer == 1) g.FirstDistributionUserId = i.InviterId;
            if (i.Layer == 2) g.SecondDistributionUserId = i.InviterId;
            // Worked example: RealPayMoney 100, refund 20 and percent 10 give (100 - 20) * 10 /
            // 100 = 8.00, rounded to two places; a finished order is settled at once, any other
            // stays pending.
            dbContext.ShopDistributionCommissions.Add(new ShopDistributionCommission
            {
                Id = Guid.NewGuid(), SiteCode = siteCode, UserId = i.InviterId, Layer = i.Layer, BuyerId = i.UserId, TotalOrderId = g.Order.TotalOrderId,
                OrderId = g.OrderId, OrderNo = g.Order.OrderNo, OrderGoodsId = g.Id, GoodsName = g.GoodsName, SkuName = g.SkuName, SkuTitle = g.Title,
                SkuThumb = g.SkuThumb, GoodsCount = g.Count, PayAmount = g.RealPayMoney, RefundAmount = refund, Percent = percent,
                Commission = Math.Round((g.RealPayMoney - refund) * percent / 100, 2),
                Status = g.Order.Status == OrderStatus.Finished ? ShopCommissionStatus.Settled : ShopCommissionStatus.Pending,
                OrderTime = g.Order.CreationTime, CreationTime = DateTime.Now
            });
        }

        // Settles pending rows on this site whose sub-order is now finished, including rows from
        // earlier runs; rows added above are still unsaved, so this query does not return them.
        var settling = await dbContext.ShopDistributionCommissions.Where(c => c.SiteCode == siteCode && c.Status == ShopCommissionStatus.Pending
            && dbContext.ShopOrders.Any(o => o.Id == c.OrderId && o.Status == OrderStatus.Finished)).ToListAsync();
        settling.ForEach(c => c.Status = ShopCommissionStatus.Settled);
        // One save commits the new commissions, the distributor IDs on order lines and the settled
        // statuses together.
        await dbContext.SaveChangesAsync();
        return ResponseData<ShopDistributionCommissionCalcResultDto>.Success(new ShopDistributionCommissionCalcResultDto { Result = true });
    }

    public async Task ShopDistributionCommissionRollBackAsync(List<ShopOrderGoodsDto> shopOrderGoodsDtoList, string siteCode) =>
        await dbContext.RollBackCommissionsAsync(shopOrderGoodsDtoList.Select(g => g.Id), siteCode);
}
