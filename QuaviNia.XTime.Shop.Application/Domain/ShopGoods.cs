using QuaviNia.XTime.Shop.Goods.Admin.Dto;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 商品（SPU）：基础信息、库存与限购、配送、赠品、分销设置；规格与库存在 ShopGoodsSku
/// </summary>
public class ShopGoods : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>渠道编码</summary>
    public string ChannelCode { get; set; } = null!;

    /// <summary>商品编码</summary>
    public string Code { get; set; } = null!;

    /// <summary>商品类型</summary>
    public GoodsType Type { get; set; }

    /// <summary>商品名称</summary>
    public string Name { get; set; } = null!;

    /// <summary>分类ID集合</summary>
    public List<Guid> CategoryIds { get; set; } = [];

    /// <summary>标签集合</summary>
    public List<string> TagNames { get; set; } = [];

    /// <summary>商品价格</summary>
    public decimal Price { get; set; }

    /// <summary>市场价</summary>
    public decimal MarketPrice { get; set; }

    /// <summary>成本价</summary>
    public decimal CostPrice { get; set; }

    /// <summary>上下架控制</summary>
    public GoodsOpeningTimeType OpeningTimeType { get; set; }

    /// <summary>上下架时间</summary>
    public DateTime? OpeningTime { get; set; }

    /// <summary>商品图片集合</summary>
    public List<string> Thumbs { get; set; } = [];

    /// <summary>视频链接</summary>
    public string? VideoUrl { get; set; }

    /// <summary>简介</summary>
    public string? Synopsis { get; set; }

    /// <summary>分享简介</summary>
    public string? ShareSynopsis { get; set; }

    /// <summary>商品图文介绍</summary>
    public string? Introduce { get; set; }

    /// <summary>商品状态（上架/下架）</summary>
    public GoodsStatus Status { get; set; }

    /// <summary>是否允许换货</summary>
    public bool IsAllowExchangeGoods { get; set; }

    /// <summary>是否允许退货</summary>
    public bool IsAllowReturn { get; set; }

    /// <summary>是否7天无理由退货</summary>
    public bool IsAutoRefund { get; set; }

    /// <summary>是否赠礼</summary>
    public bool IsGift { get; set; }

    /// <summary>购买按钮文案</summary>
    public string? PurchaseButton { get; set; }

    /// <summary>是否为推荐商品</summary>
    public bool IsRecommend { get; set; }

    /// <summary>权益卡价格</summary>
    public List<EquityCardPriceDto> EquityCardPrice { get; set; } = [];

    /// <summary>供应商Id</summary>
    public Guid SupplierId { get; set; }

    /// <summary>LinkedMall 商品编码</summary>
    public string? LMItemId { get; set; }

    /// <summary>外部商品ID</summary>
    public long ItemId { get; set; }

    /// <summary>库存扣减方式</summary>
    public ReduceStockType ReduceStockType { get; set; }

    /// <summary>最小购买量</summary>
    public int MinBuy { get; set; } = 1;

    /// <summary>限购类型</summary>
    public LimitPurchaseType LimitPurchaseType { get; set; }

    /// <summary>限购数量</summary>
    public int LimitCount { get; set; }

    /// <summary>限购天数</summary>
    public int LimitTime { get; set; }

    /// <summary>总的限购天数</summary>
    public int TotalLimitTime { get; set; }

    /// <summary>限购的用户等级</summary>
    public List<LimitLevelDto> LimitLevels { get; set; } = [];

    /// <summary>限购的用户标签</summary>
    public List<LimitTagDto> LimitTags { get; set; } = [];

    /// <summary>购买时采集的附加信息</summary>
    public List<AdditionalInformationDto> AdditionalInformation { get; set; } = [];

    /// <summary>支持的配送方式</summary>
    public List<DeliveryType> DeliveryTypes { get; set; } = [];

    /// <summary>运费模式</summary>
    public PostageType PostageType { get; set; }

    /// <summary>固定邮费</summary>
    public decimal? FixedPostage { get; set; }

    /// <summary>运费模板ID</summary>
    public Guid? DeliveryTemplateId { get; set; }

    /// <summary>发货时间说明</summary>
    public string? DeliverTime { get; set; }

    /// <summary>赠品</summary>
    public List<GiftDto> Gifts { get; set; } = [];

    /// <summary>是否开启三级分销</summary>
    public bool IsDistribution { get; set; }

    /// <summary>一级分销占比</summary>
    public float PercentLv1 { get; set; }

    /// <summary>二级分销占比</summary>
    public float PercentLv2 { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }

    /// <summary>规格（SKU）</summary>
    public List<ShopGoodsSku> Skus { get; set; } = [];
}
