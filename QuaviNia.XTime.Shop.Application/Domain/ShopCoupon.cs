using QuaviNia.XTime.Shop.Coupon.Dto.Admin;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 优惠券（站点发行，用户领取后得到一张 ShopUserCoupon）
/// </summary>
public class ShopCoupon : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>名称</summary>
    public string Name { get; set; } = null!;

    /// <summary>简介</summary>
    public string? Synopsis { get; set; }

    /// <summary>优惠券类型</summary>
    public ShopCouponsType CouponsType { get; set; }

    /// <summary>优惠券参数：满减券为减免金额，折扣券为折数（8 即八折）</summary>
    public decimal CouponsParam { get; set; }

    /// <summary>优惠券条件：适用商品满多少元可用，空为无门槛</summary>
    public decimal? CouponsCondition { get; set; }

    /// <summary>发行开始时间</summary>
    public DateTime ReleaseStartTime { get; set; }

    /// <summary>发行结束时间</summary>
    public DateTime ReleaseEndTime { get; set; }

    /// <summary>优惠券期效类型</summary>
    public ValidityType ValidityType { get; set; }

    /// <summary>优惠券期效数量（领取后的天数）</summary>
    public int ValidityCount { get; set; }

    /// <summary>优惠券期效时间（固定时间的截止时间）</summary>
    public DateTime ValidityTime { get; set; }

    /// <summary>优惠券可用范围</summary>
    public ShopGoodsCouponsType ShopGoodsCouponsType { get; set; }

    /// <summary>优惠券发放数量</summary>
    public int ReleaseCount { get; set; }

    /// <summary>已领取数量</summary>
    public int ReceivedCount { get; set; }

    /// <summary>领取限制（JSON）</summary>
    public ReceiveLimitDto? ReceiveLimit { get; set; }

    /// <summary>优惠券图片</summary>
    public string? CouponsImage { get; set; }

    /// <summary>优惠券状态</summary>
    public Status Status { get; set; }

    /// <summary>可用范围中的商品 SKU Id</summary>
    public List<Guid>? ShopGoodsSkuId { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }

    /// <summary>剩余优惠券数量</summary>
    public int RemainderCount => ReleaseCount - ReceivedCount;

    /// <summary>
    /// 是否适用于该 SKU：全部商品、指定商品可用、指定商品不可用
    /// </summary>
    public bool AppliesTo(Guid skuId) => ShopGoodsCouponsType switch
    {
        ShopGoodsCouponsType.Include => ShopGoodsSkuId?.Contains(skuId) == true,
        ShopGoodsCouponsType.Exclude => ShopGoodsSkuId?.Contains(skuId) != true,
        _ => true
    };

    /// <summary>
    /// now 时不能领取的原因（停用、未开始、已过期、已领完），能领取时为 null
    /// </summary>
    public string? ReceiveError(DateTime now) =>
        Status != Status.Enable ? "优惠券已停用"
        : now < ReleaseStartTime ? "优惠券尚未开始发放"
        : now > ReleaseEndTime || ValidityType == ValidityType.FixedTime && now > ValidityTime ? "优惠券已过期"
        : RemainderCount <= 0 ? "优惠券已领完"
        : null;

    /// <summary>
    /// receivedAt 领到时的有效期：固定时间到期效时间，时长为领取后若干天，无限期到 DateTime.MaxValue
    /// </summary>
    public (DateTime Start, DateTime End) Validity(DateTime receivedAt) => (receivedAt, ValidityType switch
    {
        ValidityType.FixedTime => ValidityTime,
        ValidityType.Duration => receivedAt.AddDays(ValidityCount),
        _ => DateTime.MaxValue
    });
}
