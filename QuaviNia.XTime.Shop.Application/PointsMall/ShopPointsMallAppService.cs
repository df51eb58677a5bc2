/*
 * Serves the storefront view of the points mall: goods SKUs offered by activities that are enabled
 * and running now. Open builds one query joining activity SKU rows to their activity, goods and
 * SKU, with a per-row Exchanged count computed in the database. The page method narrows the goods
 * first through Filter and then by points range. The detail method picks one activity SKU row out
 * of the same query.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Goods;
using QuaviNia.XTime.Shop.Shop.Dto.PointsMall;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Shop;

/// <summary>
/// 积分商城（商城端）：启用且在时间段内的活动的商品规格，按积分范围、分类、关键字分页，及单个商品详情
/// </summary>
public class ShopPointsMallAppService(ShopDbContext dbContext) : ApplicationService, IShopPointsMallAppService
{
    public async Task<ResponseData<PagedResultDto<GetPointsMallGoodsPageResponseDto>>> GetPointsMallGoodsPageAsync(GetPointsMallGoodsPageRequestDto input)
    {
        // Site, channel, category and keyword are applied to the goods set before the join, so
        // only activity SKUs of matching goods remain.
        var query = Open(dbContext.ShopGoods.Filter(input.SiteCode, input.ChannelCode, input.CategoryId, input.Keyword));
        // Points bounds are inclusive and test the activity row's points.
        if (input.StartPoints is { } start) query = query.Where(x => x.Goods.Points >= start);
        if (input.EndPoints is { } end) query = query.Where(x => x.Goods.Points <= end);

        // Sorted by points ascending, with the row Id keeping a fixed order among equal points
        // across pages.
        return await query.OrderBy(x => x.Goods.Points).ThenBy(x => x.Goods.Id)
            .Select(x => new GetPointsMallGoodsPageResponseDto
            {
                ActivityId = x.Activity.Id, ActivityGoodsId = x.Goods.Id, GoodsId = x.Spu.Id, GoodsName = x.Spu.Name, SkuId = x.Sku.Id, SkuName = x.Sku.Name!,
                SkuTitle = x.Sku.Title, Specifications = x.Sku.Specifications!, SkuThumb = x.Sku.Thumb!, ExchangeCount = x.Exchanged,
                Points = x.Goods.Points, Money = x.Sku.Price
            }).PagedAsync(input);
    }

    public async Task<ResponseData<GetPointsMallGoodsResponseDto>> GetPointsMallGoodsAsync(GetPointsMallGoodsRequestDto input)
    {
        // Both ids must match a row that Open still yields, so an activity that has ended or been
        // disabled answers 404.
        var found = await Open(dbContext.ShopGoods)
            .FirstOrDefaultAsync(x => x.Activity.Id == input.ActivityId && x.Goods.Id == input.ActivityGoodsId);
        if (found == null) return ResponseData<GetPointsMallGoodsResponseDto>.Fail("积分商城商品不存在", 404);

        // RemainderCount is release minus exchanged: 100 released and 37 exchanged leaves 63.
        var (a, g) = (found.Activity, found.Goods);
        return ResponseData<GetPointsMallGoodsResponseDto>.Success(new GetPointsMallGoodsResponseDto
        {
            PointsMallGoods = ShopGoodsMapping.Copy<PointsMallGoods>(found.Spu.ToPublicDetail()),
            PointsMallGoodSku = ShopGoodsMapping.Copy<PointsMallGoodSku>(found.Sku),
            PointsMallActivityGoods = new PointsMallActivityGoods
            {
                ActivityId = a.Id, ActivityGoodsId = g.Id, Name = a.Name, ActivityType = a.ActivityType, IsDirectBuy = a.IsDirectBuy, LimitCount = a.LimitCount,
                ReleaseCount = g.ReleaseCount, RemainderCount = g.ReleaseCount - found.Exchanged, Points = g.Points, Money = g.Money
            }
        });
    }

    /// <summary>
    /// 启用且当前在时间段内的活动的商品规格（限于给出的商品），及已兑换份数：与活动数据统计同一规则，为活动时间段内下单、已支付的积分商城订单中该规格的件数
    /// </summary>
    private IQueryable<OpenGoods> Open(IQueryable<ShopGoods> spus)
    {
        // Now is read once so every row is tested against the same instant; StartTime and EndTime
        // bounds are inclusive.
        var now = DateTime.Now;
        return from g in dbContext.ShopPointsMallActivityGoods
               join a in dbContext.ShopPointsMallActivities on g.ActivityId equals a.Id
               join spu in spus on g.GoodsId equals spu.Id
               join s in dbContext.ShopGoodsSkus on g.SkuId equals s.Id
               where a.Status == Status.Enable && a.StartTime <= now && a.EndTime >= now
               select new OpenGoods
               {
                   // Exchanged sums Count over paid points-mall order lines of this SKU created
                   // within this activity's window. It is computed in the query for each row, not
                   // stored.
                   Activity = a, Goods = g, Spu = spu, Sku = s,
                   Exchanged = dbContext.ShopOrderGoods.Where(l => l.SkuId == g.SkuId && l.Order.PaymentStatus == PaymentStatus.Paid
                       && l.Order.TotalOrder.Source == OrderSource.PointsMall && l.Order.CreationTime >= a.StartTime && l.Order.CreationTime <= a.EndTime).Sum(l => l.Count)
               };
    }

    /// <summary>
    /// Row shape of Open's query. The projection always sets all four entities, and Exchanged holds
    /// the exchanged piece count.
    /// </summary>
    private class OpenGoods
    {
        public ShopPointsMallActivity Activity { get; init; } = null!;
        public ShopPointsMallActivityGoods Goods { get; init; } = null!;
        public ShopGoods Spu { get; init; } = null!;
        public ShopGoodsSku Sku { get; init; } = null!;
        public int Exchanged { get; init; }
    }
}
