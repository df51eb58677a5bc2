/*
 * Redeems and returns coupons against the shared context; both methods only change tracked
 * entities, so nothing persists until the caller saves.
 */
namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

/// <summary>
/// 下单用券与退款退券（订单、售后调用；调用方负责 SaveChangesAsync）
/// </summary>
public static class ShopCouponExtensions
{
    /// <summary>
    /// 用券：须是本人未使用、在有效期内的券，适用于所列商品，且适用商品的金额达到门槛；
    /// 算出优惠（满减金额或按折数打折，不超过适用商品的金额）并记下使用时间。不能用时返回 (0, 提示)，不做改动
    /// </summary>
    public static async Task<(decimal Discount, string? Error)> UseUserCouponAsync(this ShopDbContext dbContext, Guid userCouponId, Guid userId,
        IReadOnlyList<(Guid GoodsId, Guid SkuId, decimal Amount)> lines)
    {
        var now = DateTime.Now;
        var userCoupon = await dbContext.ShopUserCoupons.FindAsync(userCouponId);
        var coupon = userCoupon == null ? null : await dbContext.ShopCoupons.FindAsync(userCoupon.CouponId);
        // A coupon owned by another user gets the same answer as a missing one.
        if (userCoupon == null || coupon == null || userCoupon.UserId != userId) return (0, "优惠券不存在");
        if (userCoupon.UseTime != null) return (0, "优惠券已使用");
        if (now < userCoupon.ValidityStartTime || now > userCoupon.ValidityEndTime) return (0, "优惠券不在有效期内");
        var amount = lines.Where(l => coupon.AppliesTo(l.SkuId)).Sum(l => l.Amount);
        if (amount <= 0) return (0, "所选商品不能使用该优惠券");
        // A null CouponsCondition means there is no threshold.
        if (amount < (coupon.CouponsCondition ?? 0)) return (0, $"适用商品满{coupon.CouponsCondition}元才能使用该优惠券");

        // UseTime is set only after every check passes, so a refused attempt leaves the coupon
        // untouched.
        userCoupon.UseTime = now;
        // Discount type reads CouponsParam as tenths: an eligible amount of 200 with param 8 gives
        // 200 * (10 - 8) / 10 = 40. Other types deduct CouponsParam directly, capped at the
        // eligible amount, so 50 off on 30 gives 30.
        var discount = coupon.CouponsType == ShopCouponsType.Discount ? Math.Round(amount * (10 - coupon.CouponsParam) / 10, 2) : coupon.CouponsParam;
        return (Math.Min(discount, amount), null);
    }

    /// <summary>
    /// 退券：退款时把用过的券记回未使用
    /// </summary>
    public static async Task ReturnUserCouponAsync(this ShopDbContext dbContext, Guid userCouponId)
    {
        if (await dbContext.ShopUserCoupons.FindAsync(userCouponId) is { } userCoupon) userCoupon.UseTime = null;
    }
}
