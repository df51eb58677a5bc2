/*
 * Shared goods helpers for the admin, shop-front and workbench services. They load goods with
 * their SKUs, turn a null goods into a 404 answer, filter goods queries and build the DTOs.
 * ToDetail is the base shape. ToPublicDetail reuses it for stock, opening time and the config
 * blocks. Copy bridges DTO sets of the same shape by a JSON round trip, so property names must
 * match between them.
 */
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Goods.Admin.Dto;

namespace QuaviNia.XTime.Shop.Goods;

/// <summary>
/// 商品的查询与 DTO 映射，商品的后台、商城端、工作台服务共用
/// </summary>
public static class ShopGoodsMapping
{
    /// <summary>
    /// Not-found message shared by Found and GetGoodsIntroduceAsync.
    /// </summary>
    public const string NotFound = "商品不存在";

    /// <summary>
    /// 按 JSON 复制到形状相同的另一套 DTO（合同层中同一数据有后台、商城端、工作台几套同名类）
    /// </summary>
    public static T Copy<T>(object? source) => JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(source))!;

    /// <summary>
    /// Includes Skus, which ToDetail, SortedSkus and the stock and sales sums all read.
    /// </summary>
    public static Task<ShopGoods?> FindGoodsAsync(this ShopDbContext dbContext, Guid id) =>
        dbContext.ShopGoods.Include(g => g.Skus).FirstOrDefaultAsync(g => g.Id == id);

    /// <summary>
    /// 找到商品时答映射结果，否则答 404
    /// </summary>
    public static ResponseData<T> Found<T>(ShopGoods? goods, Func<ShopGoods, T> map) =>
        goods == null ? ResponseData<T>.Fail(NotFound, 404) : ResponseData<T>.Success(map(goods));

    /// <summary>
    /// Projects only the introduction column. The anonymous wrapper tells a missing goods row (404)
    /// apart from a null introduction, which answers an empty string.
    /// </summary>
    public static async Task<ResponseData<string>> GetGoodsIntroduceAsync(this ShopDbContext dbContext, Guid id) =>
        await dbContext.ShopGoods.Where(g => g.Id == id).Select(g => new { g.Introduce }).FirstOrDefaultAsync() is { } goods
            ? ResponseData<string>.Success(goods.Introduce ?? string.Empty)
            : ResponseData<string>.Fail(NotFound, 404);

    /// <summary>
    /// 站点、渠道下的商品，按分类与关键字（名称或编码）筛选
    /// </summary>
    public static IQueryable<ShopGoods> Filter(this IQueryable<ShopGoods> query, string siteCode, string channelCode, Guid? categoryId, string? keyword)
    {
        // Site and channel are always applied. The other filters are added only when given.
        query = query.Where(g => g.SiteCode == siteCode && g.ChannelCode == channelCode);
        // A null category skips this filter. Otherwise, goods are kept whose CategoryIds list
        // contains the id.
        if (categoryId is { } category) query = query.Where(g => g.CategoryIds.Contains(category));
        // A null or whitespace keyword skips this filter. Otherwise, goods match when the keyword
        // appears in either the name or the code.
        if (!string.IsNullOrWhiteSpace(keyword)) query = query.Where(g => g.Name.Contains(keyword) || g.Code.Contains(keyword));
        return query;
    }

    /// <summary>
    /// Code breaks ties in Sort, so the order is fixed. For example, (Sort 1, Code A) comes before
    /// (Sort 1, Code B), which comes before (Sort 2, Code A).
    /// </summary>
    public static List<ShopGoodsSku> SortedSkus(this ShopGoods goods) => goods.Skus.OrderBy(s => s.Sort).ThenBy(s => s.Code).ToList();

    /// <summary>
    /// 单次购买上限：限制单次购买时为限购数量，否则为 0（不限）
    /// </summary>
    public static int MaxBuy(this ShopGoods goods) => goods.LimitPurchaseType == LimitPurchaseType.SingleMax ? goods.LimitCount : 0;

    /// <summary>
    /// Stock is the sum of all SKU stock; for example, SKUs with 3 and 5 give 8. A missing
    /// OpeningTime falls back to CreationTime. The null-forgiving operators pass null values
    /// through unchanged.
    /// </summary>
    public static GoodsDetailDto ToDetail(this ShopGoods g) => new()
    {
        GoodsBasicInfo = new GoodsBasicDetailInfoDto
        {
            Type = g.Type, Name = g.Name, Code = g.Code, CategoryIds = g.CategoryIds.Select(id => new CategoryDto { Id = id }).ToList(),
            TagNames = g.TagNames, Price = g.Price, OpeningTimeType = g.OpeningTimeType, OpeningTime = g.OpeningTime ?? g.CreationTime,
            Thumbs = g.Thumbs, VideoUrl = g.VideoUrl!, Synopsis = g.Synopsis!, ShareSynopsis = g.ShareSynopsis!, Status = g.Status,
            Stock = g.Skus.Sum(s => s.Stock), IsAllowExchangeGoods = g.IsAllowExchangeGoods, IsAllowReturn = g.IsAllowReturn,
            IsAutoRefund = g.IsAutoRefund, IsGift = g.IsGift, PurchaseButton = g.PurchaseButton!, IsRecommend = g.IsRecommend,
            MarketPrice = g.MarketPrice, CostPrice = g.CostPrice, EquityCardPrice = g.EquityCardPrice, SupplierId = g.SupplierId,
            ItemId = g.ItemId, LMItemId = g.LMItemId!
        },
        GoodsSkus = g.SortedSkus().Select(s => new GoodsSKUUpdateDto
        {
            SkuId = s.Id, Title = s.Title!, Name = s.Name!, Specifications = s.Specifications!, Price = s.Price, Stock = s.Stock,
            MarketPrice = s.MarketPrice, CostPrice = s.CostPrice, Thumb = s.Thumb!, Images = s.Images!, Code = s.Code, BarCode = s.BarCode!,
            IsDefaults = s.IsDefaults, EquityCardPrice = s.EquityCardPrice, LMSkuId = s.LMSkuId, Sort = s.Sort
        }).ToList(),
        StockAndPurchaseLimits = new StockAndPurchaseLimitsDto
        {
            ReduceStockType = g.ReduceStockType, MinBuy = g.MinBuy,
            LimitPurchase = new LimitPurchaseDto
            {
                Type = g.LimitPurchaseType, LimitCount = g.LimitCount, LimitTime = g.LimitTime, TotalLimitTime = g.TotalLimitTime,
                Levels = g.LimitLevels, Tags = g.LimitTags, AdditionalInformation = g.AdditionalInformation
            }
        },
        DeliveryConfigs = new DeliveryConfitDto
        {
            DeliveryTypes = g.DeliveryTypes, PostageType = g.PostageType, FixedPostage = g.FixedPostage,
            DeliveryTemplateId = g.DeliveryTemplateId, DeliverTime = g.DeliverTime!
        },
        Gifts = g.Gifts,
        DistributionConfig = new DistributionConfigDto { IsDistribution = g.IsDistribution, PercentLv1 = g.PercentLv1, PercentLv2 = g.PercentLv2 }
    };

    /// <summary>
    /// 商城端的商品详情（评价数、会员折扣、有效期、营销信息不在商品中，由各自的业务填写）
    /// </summary>
    public static Public.Dto.GoodsDetailDto ToPublicDetail(this ShopGoods g)
    {
        // Built first so that stock, opening time and the delivery, limit and gift config use the
        // same values as the admin detail.
        var detail = g.ToDetail();
        // BarCode comes from the first default SKU, or is null when no SKU is default. SalesVolume
        // sums all SKUs. MaxBuy is 0 unless the single-purchase limit applies. The config is an
        // anonymous object copied through JSON, so its names Delivery, LimitsPurchases and Gifts
        // must match GoodsInfoConfigDto.
        return new Public.Dto.GoodsDetailDto
        {
            Id = g.Id, Name = g.Name, Synopsis = g.Synopsis!, ShareSynopsis = g.ShareSynopsis!, Code = g.Code,
            BarCode = g.Skus.FirstOrDefault(s => s.IsDefaults)?.BarCode!, Type = g.Type, Thumb = g.Thumbs, VideoUrl = g.VideoUrl!,
            Price = g.Price, MarketPrice = g.MarketPrice, SalesVolume = g.Skus.Sum(s => s.SalesVolume), IsDistribution = g.IsDistribution,
            IsFreeShipping = g.PostageType == PostageType.Free, Introduction = g.Introduce!, IsAllowExchangeGoods = g.IsAllowExchangeGoods,
            IsAllowReturn = g.IsAllowReturn, IsGift = g.IsGift, PurchaseButton = g.PurchaseButton, MaxBuy = g.MaxBuy(), MinBuy = g.MinBuy,
            Info = new Public.Dto.GoodsInfoDto
            {
                GoodsId = g.Id, Content = g.Introduce!,
                Config = Copy<Public.Dto.GoodsInfoConfigDto>(new
                {
                    Delivery = detail.DeliveryConfigs, LimitsPurchases = detail.StockAndPurchaseLimits.LimitPurchase, detail.Gifts
                })
            },
            SKUList = g.SortedSkus().Select(s => new Public.Dto.GoodsDetailSKUDto
            {
                Id = s.Id, Name = s.Name, Specifications = s.Specifications, Price = s.Price, Thumb = s.Thumb, Images = s.Images, Code = s.Code,
                BarCode = s.BarCode, Stock = s.Stock, IsDefaults = s.IsDefaults, MarketPrice = s.MarketPrice, SalesVolume = s.SalesVolume,
                EquityCardPrice = Copy<List<Marketing.Dto.Public.EquityCardPriceDto>>(s.EquityCardPrice)
            }).ToList(),
            IsAutoRefund = g.IsAutoRefund, Stock = detail.GoodsBasicInfo.Stock, EquityCardPrice = Copy<List<Marketing.Dto.Public.EquityCardPriceDto>>(g.EquityCardPrice),
            Status = g.Status, OpeningTimeType = g.OpeningTimeType, OpeningTime = detail.GoodsBasicInfo.OpeningTime, MarketingInfo = []
        };
    }

    /// <summary>
    /// SKU 及其商品的摘要（下单、营销、收藏等处使用）
    /// </summary>
    public static GoodsSkuInfoDto ToSkuInfo(this ShopGoods g, ShopGoodsSku s) => new()
    {
        GoodsId = g.Id, GoodsCode = g.Code, GoodsName = g.Name, MinBuy = g.MinBuy, Type = g.Type, IsGift = g.IsGift, SupplierId = g.SupplierId,
        ReduceStockType = g.ReduceStockType, SkuId = s.Id, SkuCode = s.Code, SkuName = s.Name!, SkuThumb = s.Thumb!, SkuPrice = s.Price,
        SkuMarketPrice = s.MarketPrice, SkuCostPrice = s.CostPrice, SkuStock = s.Stock, Specifications = s.Specifications!, Title = s.Title!, LMSkuId = s.LMSkuId
    };
}
