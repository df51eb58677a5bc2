/*
 * Works out, at checkout, which add-on items of extra-buy activities the order qualifies for. It
 * loads in-progress ExtraBuy activities that have at least one of the order's SKUs as a main item.
 * For each activity it totals the matching lines at current SKU prices, finds the highest level
 * reached, and keeps the add-on entries at or below that level. The result is resolved to SKU and
 * goods data and paged in memory.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing;
using QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Shop;

/// <summary>
/// 下单时的营销服务：按订单中的SKU，列出进行中的加价购活动里已达到档位的换购商品
/// </summary>
public class ShopMarketingAppService(ShopDbContext dbContext) : ApplicationService, IShopMarketingAppService
{
    /// <summary>
    /// 订单中属于某加价购活动主商品的各行，按原价合计金额与件数，达到的最高档位（满金额或满件数）及以下的换购商品可按活动价加购
    /// </summary>
    public async Task<ResponseData<PagedResultDto<ShopMarketingExtraBuyPageResponseDto>>> ObtainShopMarketingExtraBuyPageFunctionAsync(ShopMarketingExtraBuyPageRequestDto input)
    {
        var lines = input.ShopOrderGoodsSkuDto;
        var skuIds = lines.Select(l => l.SKUId).ToList();
        // IsReachStander false marks an activity's main items, and true marks its add-on items.
        var marketings = await dbContext.ShopMarketings.Include(m => m.Goods).WhereStatus(ShopMarketingStatus.InProgress, DateTime.Now)
            .Where(m => m.Type == ShopMarketingType.ExtraBuy && m.Goods.Any(g => !g.IsReachStander && skuIds.Contains(g.SkuId))).ToListAsync();
        var prices = await dbContext.ShopGoodsSkus.Where(s => skuIds.Contains(s.Id)).ToDictionaryAsync(s => s.Id, s => s.Price);
        // Activities that started earlier list first. An SKU offered by two activities appears
        // once for each.
        var offers = marketings.OrderBy(m => m.StartTime).SelectMany(m =>
        {
            var main = lines.Where(l => m.Goods.Any(g => !g.IsReachStander && g.SkuId == l.SKUId)).ToList();
            // The amount uses the SKU's stored price. A line whose SKU is not found counts as 0.
            var amount = main.Sum(l => prices.GetValueOrDefault(l.SKUId) * l.SKUGoodsCount);
            var count = main.Sum(l => l.SKUGoodsCount);
            // Each level compares either the item count or the amount. For example, level 1 needs
            // an amount of 100 and level 2 needs a count of 5; three items totalling 150 reach
            // level 1. When no level is reached the result is null, DiscountLevel <= null is
            // false, and the activity offers nothing.
            var level = m.DiscountConfigs.Where(c => (c.ConfigType == ShopMarketingFullDiscountConfigType.Count ? count : amount) >= c.ReachedDiscountOrderAmount)
                .Max(c => (int?)c.DiscountLevel);
            return m.Goods.Where(g => g.IsReachStander && g.DiscountLevel <= level).OrderBy(g => g.DiscountLevel).ThenBy(g => g.Sort);
        }).ToList();

        var skus = await dbContext.SkusWithGoodsAsync(offers.Select(o => o.SkuId).ToList());
        // Offers whose SKU is missing from the lookup are dropped. Paging runs after the whole
        // list is built.
        return offers.Where(o => skus.ContainsKey(o.SkuId)).Select(o =>
        {
            var (s, goodsName) = skus[o.SkuId];
            return new ShopMarketingExtraBuyPageResponseDto
            {
                GoodsId = s.GoodsId, GoodsName = goodsName, SkuId = s.Id, Specifications = s.Specifications!, Title = s.Title!, Price = s.Price,
                MarketPrice = s.MarketPrice, Images = s.Images!, PresentPrice = o.PresentPrice, Stock = s.Stock, MarketingId = o.MarketingId
            };
        }).Paged(input);
    }
}
