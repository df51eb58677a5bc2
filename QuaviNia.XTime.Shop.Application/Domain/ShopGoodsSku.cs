using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 商品规格（SKU）：价格与库存以 SKU 为准；库存增减用 ShopDbContext.ChangeSkuStockAsync
/// </summary>
public class ShopGoodsSku : Entity<Guid>
{
    /// <summary>商品ID</summary>
    public Guid GoodsId { get; set; }

    /// <summary>标题（运营自定义）</summary>
    public string? Title { get; set; }

    /// <summary>规格名</summary>
    public string? Name { get; set; }

    /// <summary>规格</summary>
    public string? Specifications { get; set; }

    /// <summary>售价</summary>
    public decimal Price { get; set; }

    /// <summary>市场价</summary>
    public decimal MarketPrice { get; set; }

    /// <summary>成本价</summary>
    public decimal CostPrice { get; set; }

    /// <summary>缩略图</summary>
    public string? Thumb { get; set; }

    /// <summary>其他图片，半角逗号相隔</summary>
    public string? Images { get; set; }

    /// <summary>SKU编码</summary>
    public string Code { get; set; } = null!;

    /// <summary>条形码</summary>
    public string? BarCode { get; set; }

    /// <summary>库存</summary>
    public int Stock { get; set; }

    /// <summary>销量</summary>
    public int SalesVolume { get; set; }

    /// <summary>排序值</summary>
    public int Sort { get; set; }

    /// <summary>是否默认规格（单规格商品）</summary>
    public bool IsDefaults { get; set; }

    /// <summary>权益卡价格</summary>
    public List<EquityCardPriceDto> EquityCardPrice { get; set; } = [];

    /// <summary>外部SKU编码</summary>
    public long LMSkuId { get; set; }
}
