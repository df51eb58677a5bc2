using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 用户优惠券：用户领取的一张优惠券，下单使用后记下使用时间，退款时退回
/// </summary>
public class ShopUserCoupon : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>用户ID</summary>
    public Guid UserId { get; set; }

    /// <summary>优惠券ID</summary>
    public Guid CouponId { get; set; }

    /// <summary>有效期开始时间</summary>
    public DateTime ValidityStartTime { get; set; }

    /// <summary>有效期结束时间</summary>
    public DateTime ValidityEndTime { get; set; }

    /// <summary>使用时间，未使用为空</summary>
    public DateTime? UseTime { get; set; }

    /// <summary>领取时间</summary>
    public DateTime CreateTime { get; set; }
}
