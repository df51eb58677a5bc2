/*
 * Shop-front goods service. The SKU page loads every SKU row of matching on-shelf goods into
 * memory. It narrows them by coupon and by in-progress marketing entries, then sorts and pages in
 * memory, and adds marketing info per item when a marketing id is given. The SKU-id lookup builds
 * on ToPublicDetail. The goods-id and SKU-code lookups go through PublicDetailAsync, and the
 * goods-id lookup can overlay activity prices.
 */
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Goods.Public.Dto;
using QuaviNia.XTime.Shop.Marketing;
using QuaviNia.XTime.Shop.Shop;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Goods;

/// <summary>
/// 商品商城端服务：在售SKU分页（可按优惠券、营销活动筛选）、商品详情（按商品ID、SKU ID、SKU编码）
/// </summary>
public class ShopGoodsPublicAppService(ShopDbContext dbContext) : ApplicationService, IShopGoodsPublicAppService
{
    public async Task<ResponseData<PagedResultDto<GoodSkuPageResponseDto>>> GetGoodSkuPageAsync(GoodSkuPageRequestDto input)
    {
        // A Guid.Empty category counts as no category, and only on-shelf goods are kept.
        var goods = dbContext.ShopGoods.Filter(input.SiteCode, input.ChannelCode, input.CategoryId == Guid.Empty ? null : input.CategoryId, input.Keyword)
            .Where(g => g.Status == GoodsStatus.OnShelf);
        // A null Type or IsRecommend skips that filter.
        if (input.Type != null) goods = goods.Where(g => g.Type == input.Type);
        if (input.IsRecommend != null) goods = goods.Where(g => g.IsRecommend == input.IsRecommend);

        // 价格为 decimal，SQLite 不能在库中排序：取出后排序、分页
        var rows = await (from s in dbContext.ShopGoodsSkus join g in goods on s.GoodsId equals g.Id select new { g, s }).ToListAsync();
        // Guid.Empty means no coupon. If the coupon id is not found, no rows remain, because
        // coupon?.AppliesTo gives null, which is not true.
        if (input.CouponsId != Guid.Empty)
        {
            var coupon = await dbContext.ShopCoupons.FindAsync(input.CouponsId);
            rows = rows.Where(r => coupon?.AppliesTo(r.s.Id) == true).ToList();
        }

        // 营销Id、营销类型：只列出站点进行中活动的商品（加价购的换购商品不计）
        var entries = new Dictionary<Guid, (ShopMarketing M, ShopMarketingGoods E)>();
        // The marketing filter runs when either a marketing id or a marketing type is given. The
        // type alone filters rows but adds no marketing info further down.
        if (input.MarketingId != Guid.Empty || input.MarketingType != null)
        {
            var marketings = dbContext.ShopMarketings.Include(m => m.Goods).Where(m => m.SiteCode == input.SiteCode && m.ChannelCode == input.ChannelCode)
                .WhereStatus(ShopMarketingStatus.InProgress, DateTime.Now);
            if (input.MarketingId != Guid.Empty) marketings = marketings.Where(m => m.Id == input.MarketingId);
            if (input.MarketingType != null) marketings = marketings.Where(m => m.Type == input.MarketingType);
            // Entries marked IsReachStander are skipped. When several activities list the same
            // SKU, DistinctBy keeps the first pair, so each SKU maps to exactly one (marketing,
            // entry) pair.
            entries = (await marketings.ToListAsync()).SelectMany(m => m.Goods.Where(e => !e.IsReachStander).Select(e => (m, e)))
                .DistinctBy(x => x.e.SkuId).ToDictionary(x => x.e.SkuId);
            rows = rows.Where(r => entries.ContainsKey(r.s.Id)).ToList();
        }

        // Any other sort type orders by goods creation time, newest first. Every order then breaks
        // ties by SKU Sort.
        var sorted = input.SortType switch
        {
            GoodsSortType.Sales => rows.OrderByDescending(r => r.s.SalesVolume),
            GoodsSortType.PriceAsc => rows.OrderBy(r => r.s.Price),
            GoodsSortType.PriceDesc => rows.OrderByDescending(r => r.s.Price),
            _ => rows.OrderByDescending(r => r.g.CreationTime)
        };
        // Thumb falls back to the goods' first image when the SKU has none. Price and MarketPrice
        // are the goods' values, while the SKU block carries the SKU's own.
        var page = sorted.ThenBy(r => r.s.Sort)
            .Select(r => new GoodSkuPageResponseDto
            {
                Id = r.g.Id, Name = r.g.Name, Synopsis = r.g.Synopsis!, Type = r.g.Type, Thumb = r.s.Thumb ?? r.g.Thumbs.FirstOrDefault()!,
                Price = r.g.Price, MarketPrice = r.g.MarketPrice, SalesVolume = r.s.SalesVolume,
                ShopGoodsSkuInfo = new ShopGoodsSkuDto
                {
                    SkuId = r.s.Id, Name = r.s.Name!, Title = r.s.Title!, Specifications = r.s.Specifications!, Price = r.s.Price, Stock = r.s.Stock,
                    Thumb = r.s.Thumb!, SalesVolume = r.s.SalesVolume, MarketPrice = r.s.MarketPrice,
                    EquityCardPrice = ShopGoodsMapping.Copy<List<Marketing.Dto.Public.EquityCardPriceDto>>(r.s.EquityCardPrice)
                }
            }).Paged(input);
        // Without a marketing id, the page is returned with no marketing info.
        if (input.MarketingId == Guid.Empty) return page;

        // 传入营销Id时带出营销信息，现价为活动价
        foreach (var item in page.Data!.Items)
        {
            // Every item on the page passed the entries filter above, so this lookup finds its
            // pair.
            var (m, e) = entries[item.ShopGoodsSkuInfo.SkuId];
            // The present price is fetched for each item on the page, one call per item.
            var (price, _) = await dbContext.GetMarketingSkuPriceAsync(m.Id, e.SkuId);
            item.MarketingInfo = new MarketingInfo
            {
                MarketingId = m.Id, MarketingTag = m.Tag, Title = m.Title, MarketingGoodsId = e.GoodsId, MarketingGoodsSkuId = e.SkuId, MarketingType = m.Type,
                MarketingConfig = JsonSerializer.Deserialize<JsonElement>(m.Config), Config = m.Config,
                MarketingDiscountConfig = ShopGoodsMapping.Copy<List<FullDiscountConfigDto>>(m.DiscountConfigs), MarketingStartTime = m.StartTime,
                MarketingEndTime = m.EndTime, Discount = e.Discount, PresentPrice = price, DiscountType = e.DiscountType, Stock = e.Stock, GoodType = e.GoodType
            };
        }

        return page;
    }

    /// <summary>
    /// 商品详情；传入营销Id时带出该活动（含本商品的活动商品）并按活动价给出SKU售价
    /// </summary>
    public async Task<ResponseData<GoodsDetailDto>> GetAsync(Guid id, ShopGoodsDetailRequestDto input)
    {
        // FindGoodsAsync may give null, and PublicDetailAsync receives that as it is. Its answer
        // is returned unchanged when it has no data or no marketing id is given.
        var answer = await dbContext.PublicDetailAsync(await dbContext.FindGoodsAsync(id));
        if (answer.Data is not { } detail || input.MarketingId is not { } marketingId) return answer;
        var m = await dbContext.FindMarketingAsync(marketingId);
        // An unknown marketing id answers 404 even though the goods exists.
        if (m == null) return ResponseData<GoodsDetailDto>.Fail(ShopMarketingQueries.NotFound, 404);
        // Takes this goods' entries in Sort order. With none, the plain detail is returned without
        // marketing info.
        var entries = m.Goods.Where(e => e.GoodsId == id).OrderBy(e => e.Sort).ToList();
        if (entries.Count == 0) return answer;

        // The predicate tells MarketingInfoAsync whether an SKU id is the default SKU of this
        // detail. A returned error answers 400.
        var (info, error) = await dbContext.MarketingInfoAsync(m, entries, sku => detail.SKUList.Any(s => s.Id == sku && s.IsDefaults));
        if (error != null) return ResponseData<GoodsDetailDto>.Fail(error, 400);
        // Each SKU takes the PresentPrice of its activity entry. SKUs outside the activity keep
        // their own price.
        foreach (var sku in detail.SKUList) sku.Price = info!.GoodsList!.FirstOrDefault(e => e.SkuId == sku.Id)?.PresentPrice ?? sku.Price;
        detail.MarketingInfo = [info!];
        return answer;
    }

    public async Task<ResponseData<ShopGoodsBySKUResponseDto>> GetShopGoodsBySKUAsync(ShopGoodsBySKURequestDto input)
    {
        // goodsIds is left as a query and composed into the goods query rather than loaded on its
        // own.
        var goodsIds = dbContext.ShopGoodsSkus.Where(s => input.SkuIds.Contains(s.Id)).Select(s => s.GoodsId);
        var goods = await dbContext.ShopGoods.Include(g => g.Skus).Where(g => goodsIds.Contains(g.Id)).ToListAsync();
        // Walking input.SkuIds keeps the request order and repeats a SKU id given twice. Ids that
        // match no SKU produce nothing.
        var skuGoods = input.SkuIds.SelectMany(id => goods.SelectMany(g => g.Skus.Where(s => s.Id == id).Select(s => (g, s))))
            .Select(x =>
            {
                var detail = x.g.ToPublicDetail();
                var info = ShopGoodsMapping.Copy<GoodsInfo>(detail);
                info.Config = detail.Info.Config;
                // Single is used because the SKU id appears exactly once in its own goods' SKU
                // list. Title, limits and status are then set from the SKU and goods.
                var skuInfo = ShopGoodsMapping.Copy<GoodsSKUInfo>(detail.SKUList.Single(s => s.Id == x.s.Id));
                skuInfo.Title = x.s.Title;
                skuInfo.MaxBuy = detail.MaxBuy;
                skuInfo.MinBuy = detail.MinBuy;
                skuInfo.Status = x.g.Status;
                return new SKUGoods { SKUId = x.s.Id, GoodsInfo = info, GoodsSKUInfo = skuInfo };
            }).ToList();
        return ResponseData<ShopGoodsBySKUResponseDto>.Success(new ShopGoodsBySKUResponseDto { SKUGoods = skuGoods });
    }

    public async Task<ResponseData<GoodsDetailDto>> GetGoodsInfoBySkuCode(string code)
    {
        // Takes the goods of the first SKU with this code. With no match, null is passed on as
        // missing goods.
        var goodsId = await dbContext.ShopGoodsSkus.Where(s => s.Code == code).Select(s => (Guid?)s.GoodsId).FirstOrDefaultAsync();
        return await dbContext.PublicDetailAsync(goodsId == null ? null : await dbContext.FindGoodsAsync(goodsId.Value));
    }

    public Task<ResponseData<ShopGoodsSkuReviewsPageResponseDto>> ShopGoodsSkuReviewsPageAsync(ShopGoodsSkuReviewsPageRequestDto input) =>
        dbContext.SkuReviewsPageAsync(input);
}
