/*
 * Shop-side coupon service for the signed-in user. Listing and receiving check each coupon with
 * ReceiveError and AppliesTo in memory. Receiving also enforces the per-person limit, then creates
 * a user coupon with its own validity window and raises the received count in one save. The user's
 * coupons are read through Mine, which picks used, expired or usable ones, and WithCouponsAsync,
 * which joins the coupon definition. The checkout list keeps only the coupons that pass a trial of
 * the order-time usage rule.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Coupon.Dto.Admin;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Shop.Dto;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using static QuaviNia.XTime.Shop.Goods.ShopGoodsMapping;

namespace QuaviNia.XTime.Shop.Shop;

/// <summary>
/// 优惠券（商城端）：商品可领的券、领券、我的券、下单可用的券
/// </summary>
public class ShopCouponsAppService(ShopDbContext dbContext) : ApplicationService, IShopCouponsAppService
{
    private const string SignIn = "请先登录";

    public async Task<ResponseData<List<GetShopCouponsByGoodsSkuResponseDto>>> GetShopCouponsByGoodsSkuAsync(GetShopCouponsByGoodsSkuRequestDto input)
    {
        var now = DateTime.Now;
        // This may be null for a visitor; no user coupon then matches, so every IsReceived is
        // false.
        var userId = CurrentUser.Id;
        // All enabled coupons of the site are fetched first because the receive and SKU checks run
        // in memory.
        var coupons = (await dbContext.ShopCoupons.Where(c => c.SiteCode == input.SiteCode && c.Status == Status.Enable)
                .OrderByDescending(c => c.CreationTime).ToListAsync())
            .Where(c => c.ReceiveError(now) == null && c.AppliesTo(input.SkuId)).ToList();
        var ids = coupons.Select(c => c.Id).ToList();
        // Only the ids are read, which is enough to mark which of the listed coupons this user has
        // received.
        var received = await dbContext.ShopUserCoupons.Where(u => u.UserId == userId && ids.Contains(u.CouponId)).Select(u => u.CouponId).ToListAsync();
        return ResponseData<List<GetShopCouponsByGoodsSkuResponseDto>>.Success(coupons.Select(c => new GetShopCouponsByGoodsSkuResponseDto
        {
            Id = c.Id, CouponsName = c.Name, CouponsSynopsis = c.Synopsis!, CouponsType = c.CouponsType, CouponsParam = c.CouponsParam,
            CouponsCondition = c.CouponsCondition ?? 0, ValidityType = c.ValidityType, ValidityCount = c.ValidityCount, ValidityTime = c.ValidityTime,
            CouponsImage = c.CouponsImage!, ShopGoodsCouponsType = c.ShopGoodsCouponsType, RemainderCount = c.RemainderCount, IsReceived = received.Contains(c.Id)
        }).ToList());
    }

    public async Task<ResponseData<ShopCouponsReceiveResponseDto>> ShopCouponsReceiveAsync(ShopCouponsReceiveRequestDto input)
    {
        // Receiving needs a signed-in user; anonymous calls get 401.
        if (CurrentUser.Id is not { } userId) return ResponseData<ShopCouponsReceiveResponseDto>.Fail(SignIn, 401);
        if (await dbContext.ShopCoupons.FindAsync(input.Id) is not { } coupon) return ResponseData<ShopCouponsReceiveResponseDto>.Fail("优惠券不存在", 404);
        var now = DateTime.Now;
        // A coupon that ReceiveError rejects at this moment is refused with that error's own
        // message.
        if (coupon.ReceiveError(now) is { } error) return ResponseData<ShopCouponsReceiveResponseDto>.Fail(error, 400);

        // 每人限领：限制单次为共 N 张，限制 N 天内为 N 天内 M 张或 1 张
        var limit = coupon.ReceiveLimit ?? new ReceiveLimitDto();
        // Maps the limit to (how many, over how many days); a type outside the three gives count
        // 0, which skips the check below. For example, PersonInDays with LimitCount 2 and
        // LimitTime 7 allows two receipts within any 7 days.
        var (count, days) = limit.Type switch
        {
            LimitPurchaseType.SingleMax => (limit.LimitCount, 0),
            LimitPurchaseType.PersonInDays => (limit.LimitCount, limit.LimitTime),
            LimitPurchaseType.OnceInDays => (1, limit.LimitTime),
            _ => (0, 0)
        };
        // With zero days the window reaches back to DateTime.MinValue, so every earlier receipt
        // counts.
        var since = days > 0 ? now.AddDays(-days) : DateTime.MinValue;
        if (count > 0 && await dbContext.ShopUserCoupons.CountAsync(u => u.UserId == userId && u.CouponId == coupon.Id && u.CreateTime >= since) >= count)
        {
            return ResponseData<ShopCouponsReceiveResponseDto>.Fail("已达到该优惠券的领取上限", 400);
        }

        // The user coupon's window comes from the coupon's validity rule, applied at the time of
        // receiving.
        var (start, end) = coupon.Validity(now);
        dbContext.ShopUserCoupons.Add(new ShopUserCoupon
        {
            Id = Guid.NewGuid(), SiteCode = coupon.SiteCode, UserId = userId, CouponId = coupon.Id, ValidityStartTime = start, ValidityEndTime = end, CreateTime = now
        });
        // The received counter is raised in the same save as the new user coupon.
        coupon.ReceivedCount++;
        await dbContext.SaveChangesAsync();
        return ResponseData<ShopCouponsReceiveResponseDto>.Success(new ShopCouponsReceiveResponseDto { Result = true });
    }

    public async Task<ResponseData<PagedResultDto<GetUserShopCouponsResponseDto>>> GetUserShopCouponsAsync(GetUserShopCouponsRequestDto input)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<PagedResultDto<GetUserShopCouponsResponseDto>>.Fail(SignIn, 401);

        var query = Mine(userId, input.SiteCode, input.CouponUseType);
        // The total is counted before paging; PageIndex starts at 1.
        var totalCount = await query.CountAsync();
        var items = await WithCouponsAsync(query.Skip((input.PageIndex - 1) * input.PageSize).Take(input.PageSize));
        return ResponseData<PagedResultDto<GetUserShopCouponsResponseDto>>.Success(
            new PagedResultDto<GetUserShopCouponsResponseDto>(totalCount, items.Select(Copy<GetUserShopCouponsResponseDto>).ToList()));
    }

    public async Task<ResponseData<List<GetUserCanUseShopCouponsResponseDto>>> GetUserCanUseShopCouponsAsync(GetUserCanUseShopCouponsRequestDto input)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<List<GetUserCanUseShopCouponsResponseDto>>.Fail(SignIn, 401);

        // 结算的每个 SKU 按售价计一件
        var skus = await dbContext.ShopGoodsSkus.Where(s => input.SkuIds.Contains(s.Id)).ToDictionaryAsync(s => s.Id);
        // Requested ids keep their order and duplicates, unknown ids are dropped, and each
        // remaining id becomes one unit at the SKU's price.
        var lines = input.SkuIds.Where(skus.ContainsKey).Select(id => (skus[id].GoodsId, id, skus[id].Price)).ToList();
        var items = new List<GetUserCanUseShopCouponsResponseDto>();
        // Only unused, unexpired coupons are tried.
        foreach (var item in await WithCouponsAsync(Mine(userId, input.SiteCode, CouponUseType.CanUse)))
        {
            // 按下单用券的同一规则试用（本请求不保存，券不会记为已用）：能用的才列出
            if ((await dbContext.UseUserCouponAsync(item.Id, userId, lines)).Error != null) continue;
            // The coupon row was found by the join in WithCouponsAsync, and it is loaded here for
            // its AppliesTo check.
            var coupon = await dbContext.ShopCoupons.FindAsync(item.CouponsId);
            // Lists the requested SKUs the coupon applies to, each once.
            item.SkuIds = input.SkuIds.Where(coupon!.AppliesTo).Distinct().ToList();
            items.Add(item);
        }
        return ResponseData<List<GetUserCanUseShopCouponsResponseDto>>.Success(items);
    }

    /// <summary>
    /// 本人在站点下某状态的券，领取时间新的在前
    /// </summary>
    private IQueryable<ShopUserCoupon> Mine(Guid userId, string siteCode, CouponUseType state)
    {
        // One value of now serves both expiry filters, so the expired and usable lists never
        // overlap or leave a gap.
        var now = DateTime.Now;
        var query = dbContext.ShopUserCoupons.Where(u => u.UserId == userId && u.SiteCode == siteCode);
        // Any state other than Used or Expired lists the usable coupons.
        return (state switch
        {
            CouponUseType.Used => query.Where(u => u.UseTime != null),
            CouponUseType.Expired => query.Where(u => u.UseTime == null && u.ValidityEndTime < now),
            _ => query.Where(u => u.UseTime == null && u.ValidityEndTime >= now)
        }).OrderByDescending(u => u.CreateTime);
    }

    /// <summary>
    /// This is an inner join, so user coupons whose coupon row is gone are left out; rows are read
    /// without tracking.
    /// </summary>
    private async Task<List<GetUserCanUseShopCouponsResponseDto>> WithCouponsAsync(IQueryable<ShopUserCoupon> query) =>
        (await query.Join(dbContext.ShopCoupons, u => u.CouponId, c => c.Id, (u, c) => new { u, c }).AsNoTracking().ToListAsync())
        .Select(x => new GetUserCanUseShopCouponsResponseDto
        {
            Id = x.u.Id, CouponsId = x.c.Id, CouponsName = x.c.Name, CouponsSynopsis = x.c.Synopsis!, CouponsType = x.c.CouponsType,
            CouponsParam = x.c.CouponsParam, CouponsCondition = x.c.CouponsCondition ?? 0, ValidityStartTime = x.u.ValidityStartTime,
            ValidityEndTime = x.u.ValidityEndTime, CouponsImage = x.c.CouponsImage!, IsUsed = x.u.UseTime != null, CreateTime = x.u.CreateTime,
            ShopGoodsCouponsType = x.c.ShopGoodsCouponsType
        }).ToList();
}
