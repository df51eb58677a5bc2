using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Goods.Public.Dto;
using QuaviNia.XTime.Shop.Shop;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Goods;

/// <summary>
/// 商品商城端服务：在售SKU分页、商品详情（按商品ID、SKU ID、SKU编码）
/// </summary>
public class ShopGoodsPublicAppService(ShopDbContext dbContext) : ApplicationService, IShopGoodsPublicAppService
{
    public async Task<ResponseData<PagedResultDto<GoodSkuPageResponseDto>>> GetGoodSkuPageAsync(GoodSkuPageRequestDto input)
    {
        var goods = dbContext.ShopGoods.Filter(input.SiteCode, input.ChannelCode, input.CategoryId == Guid.Empty ? null : input.CategoryId, input.Keyword)
            .Where(g => g.Status == GoodsStatus.OnShelf);
        if (input.Type != null) goods = goods.Where(g => g.Type == input.Type);
        if (input.IsRecommend != null) goods = goods.Where(g => g.IsRecommend == input.IsRecommend);

        // 价格为 decimal，SQLite 不能在库中排序：取出后排序、分页
        var rows = await (from s in dbContext.ShopGoodsSkus join g in goods on s.GoodsId equals g.Id select new { g, s }).ToListAsync();
        var sorted = input.SortType switch
        {
            GoodsSortType.Sales => rows.OrderByDescending(r => r.s.SalesVolume),
            GoodsSortType.PriceAsc => rows.OrderBy(r => r.s.Price),
            GoodsSortType.PriceDesc => rows.OrderByDescending(r => r.s.Price),
            _ => rows.OrderByDescending(r => r.g.CreationTime)
        };
        return sorted.ThenBy(r => r.s.Sort)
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
    }

    public async Task<ResponseData<GoodsDetailDto>> GetAsync(Guid id, ShopGoodsDetailRequestDto input) =>
        await dbContext.PublicDetailAsync(await dbContext.FindGoodsAsync(id));

    public async Task<ResponseData<ShopGoodsBySKUResponseDto>> GetShopGoodsBySKUAsync(ShopGoodsBySKURequestDto input)
    {
        var goodsIds = dbContext.ShopGoodsSkus.Where(s => input.SkuIds.Contains(s.Id)).Select(s => s.GoodsId);
        var goods = await dbContext.ShopGoods.Include(g => g.Skus).Where(g => goodsIds.Contains(g.Id)).ToListAsync();
        var skuGoods = input.SkuIds.SelectMany(id => goods.SelectMany(g => g.Skus.Where(s => s.Id == id).Select(s => (g, s))))
            .Select(x =>
            {
                var detail = x.g.ToPublicDetail();
                var info = ShopGoodsMapping.Copy<GoodsInfo>(detail);
                info.Config = detail.Info.Config;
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
        var goodsId = await dbContext.ShopGoodsSkus.Where(s => s.Code == code).Select(s => (Guid?)s.GoodsId).FirstOrDefaultAsync();
        return await dbContext.PublicDetailAsync(goodsId == null ? null : await dbContext.FindGoodsAsync(goodsId.Value));
    }

    public Task<ResponseData<ShopGoodsSkuReviewsPageResponseDto>> ShopGoodsSkuReviewsPageAsync(ShopGoodsSkuReviewsPageRequestDto input) =>
        dbContext.SkuReviewsPageAsync(input);
}
