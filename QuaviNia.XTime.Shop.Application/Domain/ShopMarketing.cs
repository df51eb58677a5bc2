/*
 * Models a marketing campaign and its goods rows. A campaign holds its schedule, join rules,
 * tiered discount configs and a type-specific JSON Config string. Status is never stored: it is
 * derived from the clock and the manual stop flag. A stopped campaign reports Stopped even before
 * its start, and a time equal to StartTime or EndTime counts as in progress. Goods rows link back
 * by MarketingId, include trade-up items flagged IsReachStander, and carry per-SKU price, stock
 * and a DiscountLevel that places trade-up items into tiers.
 */
using System.Text.Json;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 营销活动：类型、时间段、参与的商品SKU及其活动价或规则；状态读取时由时间段算出，只有“手动停止”另存
/// </summary>
public class ShopMarketing : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>渠道编码</summary>
    public string ChannelCode { get; set; } = null!;

    /// <summary>课程Session对应主键</summary>
    public Guid? MarketingSessionId { get; set; }

    /// <summary>标题</summary>
    public string Title { get; set; } = null!;

    /// <summary>营销简介</summary>
    public string? Introduce { get; set; }

    /// <summary>封面图</summary>
    public string? ImgUrl { get; set; }

    /// <summary>标签</summary>
    public string? Tag { get; set; }

    /// <summary>开始时间</summary>
    public DateTime StartTime { get; set; }

    /// <summary>结束时间</summary>
    public DateTime EndTime { get; set; }

    /// <summary>订单过期时间（分钟，0表示不限制）</summary>
    public int OrderExpire { get; set; }

    /// <summary>营销类型</summary>
    public ShopMarketingType Type { get; set; }

    /// <summary>会员等级（权益卡）ID</summary>
    public List<Guid> LevelIds { get; set; } = [];

    /// <summary>商品加入方式</summary>
    public ShopMarketingGoodsJoinType GoodsJoinType { get; set; }

    /// <summary>是否支持优惠券</summary>
    public bool UseCoupon { get; set; }

    /// <summary>是否支持折扣</summary>
    public bool UseReduction { get; set; }

    /// <summary>是否支持积分</summary>
    public bool UseRedeemPoints { get; set; }

    /// <summary>按类型的配置（JSON，如拼团、第N件优惠、限时折扣的配置）</summary>
    public string Config { get; set; } = "{}";

    /// <summary>是否推荐</summary>
    public bool IsRecommend { get; set; }

    /// <summary>折扣类型</summary>
    public ShopMarketingDiscountConfigUnitType? FullDiscountUnitType { get; set; }

    /// <summary>优惠类型</summary>
    public FullDiscountType? FullDiscountType { get; set; }

    /// <summary>达成优惠配置（满减满折、加价购的档位）</summary>
    public List<ShopMarketingDiscountConfigDto> DiscountConfigs { get; set; } = [];

    /// <summary>是否已手动停止</summary>
    public bool IsStopped { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }

    /// <summary>活动商品（含加价购的换购商品）</summary>
    public List<ShopMarketingGoods> Goods { get; set; } = [];

    /// <summary>
    /// 当前状态：手动停止，否则按时间段为未开始、进行中、已结束
    /// </summary>
    public ShopMarketingStatus Status(DateTime now) =>
        IsStopped ? ShopMarketingStatus.Stopped : now < StartTime ? ShopMarketingStatus.NotStarted
        : now > EndTime ? ShopMarketingStatus.Ended : ShopMarketingStatus.InProgress;

    /// <summary>
    /// Deserialises Config with the web defaults (camelCase names, case-insensitive matching); a
    /// JSON null literal yields a new T with default values instead of null, and malformed JSON
    /// throws from the serializer.
    /// </summary>
    public T ReadConfig<T>() where T : new() => JsonSerializer.Deserialize<T>(Config, JsonSerializerOptions.Web) ?? new T();
}

/// <summary>
/// 营销活动中的商品SKU及其活动价（换购商品按折扣级别归入档位）
/// </summary>
public class ShopMarketingGoods : Entity<Guid>
{
    /// <summary>营销Id</summary>
    public Guid MarketingId { get; set; }

    /// <summary>是否达标后商品（加价购的换购商品）</summary>
    public bool IsReachStander { get; set; }

    /// <summary>商品类型</summary>
    public ShopMarketingGoodType GoodType { get; set; }

    /// <summary>优惠类型</summary>
    public ShopMarketingDiscountType DiscountType { get; set; }

    /// <summary>商品ID</summary>
    public Guid GoodsId { get; set; }

    /// <summary>商品SKU</summary>
    public Guid SkuId { get; set; }

    /// <summary>折扣比例</summary>
    public float Discount { get; set; }

    /// <summary>优惠减去的金额</summary>
    public decimal ReduceMoney { get; set; }

    /// <summary>优惠后价格（活动价）</summary>
    public decimal PresentPrice { get; set; }

    /// <summary>活动库存</summary>
    public int Stock { get; set; }

    /// <summary>达标之后的商品跳转链接</summary>
    public string? HtmlUrl { get; set; }

    /// <summary>折扣级别</summary>
    public int DiscountLevel { get; set; }

    /// <summary>排序</summary>
    public int Sort { get; set; }
}
