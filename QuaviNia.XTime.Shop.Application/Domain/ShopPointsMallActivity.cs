using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 积分商城活动：时间段内按积分（及金额）兑换的商品规格在 ShopPointsMallActivityGoods
/// </summary>
public class ShopPointsMallActivity : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>活动名称</summary>
    public string Name { get; set; } = null!;

    /// <summary>开始时间</summary>
    public DateTime StartTime { get; set; }

    /// <summary>结束时间</summary>
    public DateTime EndTime { get; set; }

    /// <summary>是否支持直接购买</summary>
    public bool IsDirectBuy { get; set; }

    /// <summary>限购数量（0-不限购，>0-允许积分兑换次数，支持直接购买时则是购买数量）</summary>
    public int LimitCount { get; set; }

    /// <summary>状态</summary>
    public Status Status { get; set; }

    /// <summary>活动类型（有规格需积分时为积分兑换，否则为免费）</summary>
    public ProbabilityGamesType ActivityType { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }

    /// <summary>活动商品规格</summary>
    public List<ShopPointsMallActivityGoods> Skus { get; set; } = [];
}
