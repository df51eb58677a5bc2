/*
 * Back-office operations on goods and their SKUs, working directly on ShopDbContext. Create and
 * update both run through SaveAsync, which copies every setting from the request and adds, updates
 * or removes SKUs in a single save. Simple flag changes and deletes go through ChangeAsync. Stock
 * changes go through ChangeSkuStockAsync, which either applies every change or none. Paging can
 * also mark SKUs that already sit in a marketing activity overlapping a given time window.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Goods.Admin.Dto;
using QuaviNia.XTime.Shop.Marketing;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Goods;

/// <summary>
/// 商品后台服务：商品与SKU的新建、编辑、删除、获取、分页，库存调整、推荐与上下架
/// </summary>
public class ShopGoodsAdminAppService(ShopDbContext dbContext) : ApplicationService, IShopGoodsAdminAppService
{
    /// <summary>
    /// The new goods is added to the context first, so SaveAsync sees it tracked and its SKUs are
    /// attached to it.
    /// </summary>
    public async Task<ResponseData<GoodsCreateUpdateResponseDto>> CreateGoodsAsync(GoodsCreateRequestDto input)
    {
        var goods = new ShopGoods
        {
            Id = Guid.NewGuid(), SiteCode = input.SiteCode, ChannelCode = input.ChannelCode, Code = NewCode(), CreationTime = DateTime.Now
        };
        dbContext.ShopGoods.Add(goods);
        // The create request is converted to the update shape so creating and editing share one
        // code path.
        return await SaveAsync(goods, ShopGoodsMapping.Copy<GoodsUpdateRequestDto>(input));
    }

    public async Task<ResponseData<GoodsCreateUpdateResponseDto>> UpdateGoodsAsync(Guid id, GoodsUpdateRequestDto input)
    {
        var goods = await dbContext.FindGoodsAsync(id);
        // A missing goods answers 404 without touching anything.
        return goods == null ? ResponseData<GoodsCreateUpdateResponseDto>.Fail(ShopGoodsMapping.NotFound, 404) : await SaveAsync(goods, input);
    }

    public async Task<ResponseData<GoodsDetailDto>> GetGoodsAsync(Guid id) =>
        ShopGoodsMapping.Found(await dbContext.FindGoodsAsync(id), g => g.ToDetail());

    /// <summary>
    /// The goods is removed through ChangeAsync, so an unknown id answers 404.
    /// </summary>
    public async Task<ResponseData<GoodsCreateUpdateResponseDto>> DeleteGoodsAsync(Guid id) =>
        await ChangeAsync(id, goods => dbContext.ShopGoods.Remove(goods));

    public async Task<ResponseData<PagedResultDto<GoodsPageResponseDto>>> GetGoodsPageAsync(GoodsPageRequestDto input)
    {
        // The SKUs are included because the page shows total stock and lists each SKU.
        var query = dbContext.ShopGoods.Include(g => g.Skus).Filter(input.SiteCode, input.ChannelCode, input.CategoryId, input.Keyword);
        if (input.Type != null) query = query.Where(g => g.Type == input.Type);
        if (input.Status != null) query = query.Where(g => g.Status == input.Status);
        if (input.IsRecommend != null) query = query.Where(g => g.IsRecommend == input.IsRecommend);
        if (input.IsGift != null) query = query.Where(g => g.IsGift == input.IsGift);

        // Newest goods come first. The clash lookup below uses only the SKUs on this page.
        var goods = await query.OrderByDescending(g => g.CreationTime).PageAsync(input);
        // 给出营销时间时：SKU 是否已在时间段重叠的营销活动中
        var clashes = input.MarketingStartTime == null && input.MarketingEndTime == null ? null
            : await dbContext.SkuClashes(input.MarketingStartTime ?? DateTime.MinValue, input.MarketingEndTime ?? DateTime.MaxValue,
                goods.Items.SelectMany(g => g.Skus).Select(s => s.Id).ToList()).ToListAsync();
        // When no marketing time is given, clashes is null, so IsMarketing and MarketingId come
        // out null rather than false. Given only an end time, the window runs from
        // DateTime.MinValue to that end. The goods Stock is the sum over all its SKUs.
        var items = goods.Items.Select(g => new GoodsPageResponseDto
        {
            GoodsId = g.Id, Thumb = g.Thumbs.FirstOrDefault()!, Name = g.Name, Type = g.Type, Price = g.Price, Stock = g.Skus.Sum(s => s.Stock),
            Status = g.Status, IsRecommend = g.IsRecommend,
            GoodSku = g.SortedSkus().Select(s => new GoodSkuDto
            {
                SkuId = s.Id, GoodsName = g.Name, Specifications = s.Specifications!, Price = s.Price, Stock = s.Stock, Thumb = s.Thumb!,
                IsMarketing = clashes?.Any(c => c.SkuId == s.Id), MarketingId = clashes?.FirstOrDefault(c => c.SkuId == s.Id)?.MarketingId
            }).ToList()
        }).ToList();
        return ResponseData<PagedResultDto<GoodsPageResponseDto>>.Success(new PagedResultDto<GoodsPageResponseDto>(goods.TotalCount, items));
    }

    public async Task<ResponseData<GoodsCreateUpdateResponseDto>> StockAdjustmentAsync(Guid id, GoodsStockAdjustmentRequestDto input)
    {
        // Any type other than Decrease adds. Example: Decrease with AdjustmentCount 5 becomes -5.
        var sign = input.Type == GoodsStockAdjustmentType.Decrease ? -1 : 1;
        // Passing id as goodsId makes a SKU of another goods count as missing and answer 404.
        var failed = await dbContext.ChangeSkuStockAsync<GoodsCreateUpdateResponseDto>(
            input.SkuStockAdjustments.Select(a => (a.SkuId, sign * a.AdjustmentCount)), id);
        // On failure no stock has been changed, so returning without saving leaves the data as it
        // was.
        if (failed != null) return failed;
        await dbContext.SaveChangesAsync();
        return ResponseData<GoodsCreateUpdateResponseDto>.Success(new GoodsCreateUpdateResponseDto { Result = true, GoodsId = id });
    }

    public async Task<ResponseData<GoodsCreateUpdateResponseDto>> UpdateIsRecommendGoodsAsync(Guid id, GoodsIsRecommendRequestDto input) =>
        await ChangeAsync(id, goods => goods.IsRecommend = input.IsRecommend);

    public async Task<ResponseData<GoodsCreateUpdateResponseDto>> UpdateGoodsStatusAsync(Guid id, GoodsStatusRequestDto input) =>
        await ChangeAsync(id, goods => goods.Status = input.Status);

    /// <summary>
    /// 可作赠品的站点分销等级（启用的，按关键字筛选名称）
    /// </summary>
    public async Task<ResponseData<PagedResultDto<GoodsGiftPageResponseDto>>> GetGoodsGiftPageAsync(GoodsGiftPageRequestDto input)
    {
        // The gift options here are the site's enabled distribution levels, not goods.
        var query = dbContext.DistributionLevels.Where(l => l.SiteCode == input.SiteCode && l.Status == Status.Enable);
        if (!string.IsNullOrWhiteSpace(input.Keyword)) query = query.Where(l => l.Name.Contains(input.Keyword));
        // Results are ordered by the level's Sort value.
        return await PagingExtensions.PagedAsync(query.OrderBy(l => l.Sort).Select(l => new GoodsGiftPageResponseDto
        {
            Id = l.Id, Type = GoodsGiftType.DistributionLevel, Name = l.Name, Introduction = l.Synopsis!, Thumb = l.ICO!
        }), input);
    }

    public Task<ResponseData<string>> GetGoodsIntroduceAsync(Guid id) => dbContext.GetGoodsIntroduceAsync(id);

    public async Task<ResponseData<PagedResultDto<GoodsSkuPageResponseDto>>> GoodsSkuPageAsync(GoodsSkuPageRequestDto input)
    {
        // The join keeps only the SKUs whose goods pass the filter. Rows are ordered by newest
        // goods first, then by SKU Sort within each goods.
        var query = from s in dbContext.ShopGoodsSkus
            join g in dbContext.ShopGoods.Filter(input.SiteCode, input.ChannelCode, input.CategoryId, input.Keyword) on s.GoodsId equals g.Id
            orderby g.CreationTime descending, s.Sort
            select s;
        // GoodsInfo is prefilled with the SKU's current price as PresentPrice and its stock, ready
        // for use as marketing goods.
        return await query
            .Select(s => new GoodsSkuPageResponseDto
            {
                SkuId = s.Id, Title = s.Title!, Name = s.Name!, Specifications = s.Specifications!, Price = s.Price, MarketPrice = s.MarketPrice,
                CostPrice = s.CostPrice, Stock = s.Stock, Thumb = s.Thumb!, Images = s.Images!,
                GoodsInfo = new Marketing.Dto.Admin.MarketingGoodsDto { GoodsId = s.GoodsId, SkuId = s.Id, PresentPrice = s.Price, Stock = s.Stock }
            })
            .PagedAsync(input);
    }

    public Task<List<(Guid goodId, Guid skuId)>> CheckMarketingGoodSku(DateTime marketingStartTime, DateTime marketingEndTime, List<Guid> skuIds) =>
        Marketing.ShopMarketingQueries.SkuClashesAsync(dbContext, marketingStartTime, marketingEndTime, skuIds);

    /// <summary>
    /// Takes the first 12 hex digits of a new Guid in "N" format, upper-cased. It is used for both
    /// goods codes and SKU codes.
    /// </summary>
    private static string NewCode() => Guid.NewGuid().ToString("N")[..12].ToUpperInvariant();

    /// <summary>
    /// Loads the goods by key without its SKUs, applies the change, and saves. A missing goods
    /// answers 404.
    /// </summary>
    private async Task<ResponseData<GoodsCreateUpdateResponseDto>> ChangeAsync(Guid id, Action<ShopGoods> change)
    {
        var goods = await dbContext.ShopGoods.FindAsync(id);
        if (goods == null) return ResponseData<GoodsCreateUpdateResponseDto>.Fail(ShopGoodsMapping.NotFound, 404);
        change(goods);
        await dbContext.SaveChangesAsync();
        return ResponseData<GoodsCreateUpdateResponseDto>.Success(new GoodsCreateUpdateResponseDto { Result = true, GoodsId = id });
    }

    /// <summary>
    /// 写入商品的全部设置与SKU：未给出SKU的单规格商品，由基础信息的价格与库存生成（或更新）默认SKU
    /// </summary>
    private async Task<ResponseData<GoodsCreateUpdateResponseDto>> SaveAsync(ShopGoods goods, GoodsUpdateRequestDto input)
    {
        var basic = input.GoodsBasicInfo;
        // This check runs before any field is assigned.
        if (basic == null) return ResponseData<GoodsCreateUpdateResponseDto>.Fail("商品基础信息不能为空", 400);
        goods.Type = basic.Type;
        goods.Name = basic.Name;
        // Null lists from the request are stored as empty lists.
        goods.CategoryIds = basic.CategoryIds ?? [];
        goods.TagNames = basic.TagNames ?? [];
        goods.Price = basic.Price;
        goods.MarketPrice = basic.MarketPrice;
        goods.CostPrice = basic.CostPrice;
        goods.OpeningTimeType = basic.OpeningTimeType;
        goods.OpeningTime = basic.OpeningTime;
        goods.Thumbs = basic.Thumbs ?? [];
        goods.VideoUrl = basic.VideoUrl;
        goods.Synopsis = basic.Synopsis;
        goods.ShareSynopsis = basic.ShareSynopsis;
        goods.Status = basic.Status;
        goods.IsAllowExchangeGoods = basic.IsAllowExchangeGoods;
        goods.IsAllowReturn = basic.IsAllowReturn;
        goods.IsAutoRefund = basic.IsAutoRefund;
        goods.IsGift = basic.IsGift;
        goods.PurchaseButton = basic.PurchaseButton;
        goods.IsRecommend = basic.IsRecommend;
        goods.EquityCardPrice = basic.EquityCardPrice ?? [];
        goods.SupplierId = basic.SupplierId;
        goods.LMItemId = basic.LMItemId;
        goods.ItemId = basic.ItemId;
        goods.Introduce = input.GoodsInfoIntroduce;

        // When the limits are omitted, MinBuy defaults to 1 and the other limit fields keep their
        // default values.
        var limits = input.StockAndPurchaseLimits ?? new StockAndPurchaseLimitsDto { MinBuy = 1 };
        var limit = limits.LimitPurchase ?? new LimitPurchaseDto();
        goods.ReduceStockType = limits.ReduceStockType;
        goods.MinBuy = limits.MinBuy;
        goods.LimitPurchaseType = limit.Type;
        goods.LimitCount = limit.LimitCount;
        goods.LimitTime = limit.LimitTime;
        goods.TotalLimitTime = limit.TotalLimitTime;
        goods.LimitLevels = limit.Levels ?? [];
        goods.LimitTags = limit.Tags ?? [];
        goods.AdditionalInformation = limit.AdditionalInformation ?? [];

        var delivery = input.DeliveryConfigs ?? new DeliveryConfitDto();
        goods.DeliveryTypes = delivery.DeliveryTypes ?? [];
        goods.PostageType = delivery.PostageType;
        goods.FixedPostage = delivery.FixedPostage;
        goods.DeliveryTemplateId = delivery.DeliveryTemplateId;
        goods.DeliverTime = delivery.DeliverTime;
        goods.Gifts = input.Gifts ?? [];
        var distribution = input.DistributionConfig ?? new DistributionConfigDto();
        goods.IsDistribution = distribution.IsDistribution;
        goods.PercentLv1 = distribution.PercentLv1;
        goods.PercentLv2 = distribution.PercentLv2;

        // Deletions come first, so a deleted SKU cannot be matched and updated below. The "==
        // true" makes a null DeleteSkuId remove nothing.
        goods.Skus.RemoveAll(s => input.DeleteSkuId?.Contains(s.Id) == true);
        // There are three cases. Given SKUs are used as sent. Otherwise, if every remaining SKU is
        // a default one (this includes the case of no SKUs at all), one default SKU is built from
        // the basic info. Otherwise nothing is written and the existing multi-spec SKUs stay as
        // they are.
        var skus = input.GoodsSkus is { Count: > 0 } ? input.GoodsSkus
            : goods.Skus.All(s => s.IsDefaults)
                ? [new GoodsSKUUpdateDto
                {
                    // Reusing the first SKU's Id makes the default SKU update in place. Example: a
                    // new single-spec goods has no SKUs, so SkuId is null and a new default SKU is
                    // created.
                    SkuId = goods.Skus.FirstOrDefault()?.Id, Name = basic.Name, Price = basic.Price, MarketPrice = basic.MarketPrice,
                    CostPrice = basic.CostPrice, Stock = basic.Stock, Thumb = basic.Thumbs?.FirstOrDefault()!, IsDefaults = true
                }]
                : [];
        foreach (var dto in skus)
        {
            var sku = goods.Skus.FirstOrDefault(s => s.Id == dto.SkuId);
            // A null or unknown SkuId creates a SKU with a fresh Id; the Id sent in the request is
            // not kept.
            if (sku == null)
            {
                sku = new ShopGoodsSku { Id = Guid.NewGuid(), GoodsId = goods.Id, Code = NewCode() };
                dbContext.ShopGoodsSkus.Add(sku); // 加入跟踪时自动挂到 goods.Skus
            }

            sku.Title = dto.Title;
            sku.Name = dto.Name;
            sku.Specifications = dto.Specifications;
            sku.Price = dto.Price;
            sku.MarketPrice = dto.MarketPrice;
            sku.CostPrice = dto.CostPrice;
            sku.Stock = dto.Stock;
            sku.Thumb = dto.Thumb;
            sku.Images = dto.Images;
            // A blank code keeps the current code, which for a new SKU is the generated one.
            sku.Code = string.IsNullOrWhiteSpace(dto.Code) ? sku.Code : dto.Code;
            sku.BarCode = dto.BarCode;
            sku.Sort = dto.Sort;
            sku.IsDefaults = dto.IsDefaults;
            sku.EquityCardPrice = dto.EquityCardPrice ?? [];
            sku.LMSkuId = dto.LMSkuId;
        }

        // This single save writes the goods, the removed SKUs and the added or changed SKUs
        // together.
        await dbContext.SaveChangesAsync();
        // The SKU info is built from the saved SKUs, in SortedSkus order.
        return ResponseData<GoodsCreateUpdateResponseDto>.Success(new GoodsCreateUpdateResponseDto
        {
            Result = true, GoodsId = goods.Id, SkuInfoDtos = goods.SortedSkus().Select(s => goods.ToSkuInfo(s)).ToList()
        });
    }
}
