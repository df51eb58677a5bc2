/*
 * Administers points-mall activities, each holding a name, time window, direct-buy flag, limit and
 * status, plus a list of SKU rows (Skus) with release count, points and money. Create and update
 * both go through SaveAsync. It checks the submitted SKUs, writes the fields, reconciles the SKU
 * list and derives ActivityType before saving. FindAsync loads an activity with its Skus and
 * treats deleted ones as missing, so update, detail, status change and statistics all answer 404
 * for them. Statistics count paid points-mall order lines within the activity's window through
 * SumOrderGoodsAsync.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Order;
using QuaviNia.XTime.Shop.Service.Dto.Admin;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Service;

/// <summary>
/// 积分商城活动服务：活动（商品规格、积分、金额、时间段、状态）的分页、新建、修改、详情、状态切换
/// </summary>
public class ShopPointsMallActivityAdminAppService(ShopDbContext dbContext) : ApplicationService, IShopPointsMallActivityAdminAppService
{
    private const string NotFound = "积分商城活动不存在";

    /// <summary>
    /// 站点下未删除的活动，按活动类型与名称关键字筛选，新建的在前
    /// </summary>
    public async Task<ResponseData<PagedResultDto<GetShopPointsMallActivityPageResponseDto>>> GetShopPointsMallActivityPageAsync(GetShopPointsMallActivityPageRequestDto input)
    {
        // Activities with Status.Delete are left out; the type and keyword filters are each
        // optional.
        var query = dbContext.ShopPointsMallActivities.Where(a => a.SiteCode == input.SiteCode && a.Status != Status.Delete);
        if (input.ActivityType is { } type) query = query.Where(a => a.ActivityType == type);
        if (!string.IsNullOrWhiteSpace(input.Keyword)) query = query.Where(a => a.Name.Contains(input.Keyword));

        return await query.OrderByDescending(a => a.CreationTime)
            .Select(a => new GetShopPointsMallActivityPageResponseDto
            {
                Id = a.Id, Name = a.Name, StartTime = a.StartTime, EndTime = a.EndTime, Status = a.Status, ActivityType = a.ActivityType,
                ReleaseTotalCount = a.Skus.Sum(s => s.ReleaseCount)
            }).PagedAsync(input);
    }

    public async Task<ResponseData<CreateShopPointsMallActivityResponseDto>> CreateShopPointsMallActivityAsync(CreateShopPointsMallActivityRequestDto input)
    {
        // The new entity is tracked before SaveAsync runs, so SaveAsync's single SaveChangesAsync
        // inserts it together with its SKU rows.
        var activity = new ShopPointsMallActivity { Id = Guid.NewGuid(), SiteCode = input.SiteCode, CreationTime = DateTime.Now };
        dbContext.ShopPointsMallActivities.Add(activity);
        // The create input is copied into an update DTO so both paths share SaveAsync. An unknown
        // SKU makes SaveAsync return its message before saving.
        return await SaveAsync(activity, new UpdateShopPointsMallActivityRequestDto
            {
                Name = input.Name, StartTime = input.StartTime, EndTime = input.EndTime, IsDirectBuy = input.IsDirectBuy, LimitCount = input.LimitCount,
                Status = input.Status, ShopGoodSku = input.ShopGoodSku
            }) is { } fail
            ? ResponseData<CreateShopPointsMallActivityResponseDto>.Fail(fail)
            : ResponseData<CreateShopPointsMallActivityResponseDto>.Success(new CreateShopPointsMallActivityResponseDto { Result = true });
    }

    public async Task<ResponseData<UpdateShopPointsMallActivityResponseDto>> UpdateShopPointsMallActivityAsync(Guid id, UpdateShopPointsMallActivityRequestDto input)
    {
        if (await FindAsync(id) is not { } activity) return ResponseData<UpdateShopPointsMallActivityResponseDto>.Fail(NotFound, 404);
        return await SaveAsync(activity, input) is { } fail
            ? ResponseData<UpdateShopPointsMallActivityResponseDto>.Fail(fail)
            : ResponseData<UpdateShopPointsMallActivityResponseDto>.Success(new UpdateShopPointsMallActivityResponseDto { Result = true });
    }

    public async Task<ResponseData<GetShopPointsMallActivityResponseDto>> GetShopPointsMallActivityAsync(Guid id)
    {
        if (await FindAsync(id) is not { } activity) return ResponseData<GetShopPointsMallActivityResponseDto>.Fail(NotFound, 404);
        // Reads SKU rows straight from ShopPointsMallActivityGoods, joined to the SKU and its
        // goods. A row whose SKU or goods record is gone drops out, since all joins are inner.
        var skus = await (from a in dbContext.ShopPointsMallActivityGoods
                          join s in dbContext.ShopGoodsSkus on a.SkuId equals s.Id
                          join g in dbContext.ShopGoods on s.GoodsId equals g.Id
                          where a.ActivityId == id
                          select new ShopGoodSkuDto
                          {
                              GoodsId = g.Id, GoodsName = g.Name, SkuId = s.Id, SkuName = s.Name!, Specifications = s.Specifications!, Price = s.Price,
                              Stock = s.Stock, ReleaseCount = a.ReleaseCount, Points = a.Points, Money = a.Money
                          }).ToListAsync();
        return ResponseData<GetShopPointsMallActivityResponseDto>.Success(new GetShopPointsMallActivityResponseDto
        {
            Id = activity.Id, Name = activity.Name, StartTime = activity.StartTime, EndTime = activity.EndTime, IsDirectBuy = activity.IsDirectBuy,
            LimitCount = activity.LimitCount, ShopGoodSkuDto = skus
        });
    }

    public async Task<ResponseData<UpdateShopPointsMallActivityStatusResponseDto>> UpdateShopPointsMallActivityStatusAsync(Guid id, UpdateShopPointsMallActivityStatusRequestDto input)
    {
        if (await FindAsync(id) is not { } activity) return ResponseData<UpdateShopPointsMallActivityStatusResponseDto>.Fail(NotFound, 404);
        // Only the status changes. Setting it to Status.Delete makes FindAsync and the page query
        // skip the activity from then on.
        activity.Status = input.Status;
        await dbContext.SaveChangesAsync();
        return ResponseData<UpdateShopPointsMallActivityStatusResponseDto>.Success(new UpdateShopPointsMallActivityStatusResponseDto { Result = true });
    }

    /// <summary>
    /// 活动数据统计：活动时间段内下单、已支付的积分商城订单中活动规格的商品行，汇总兑换用户、订单、金额与份数；剩余份数为投放数减已兑换
    /// （下单请求没有指明积分商城活动的字段，故按订单来源、活动的规格与时间段认定活动的订单）
    /// </summary>
    public async Task<ResponseData<GetShopPointsMallActivityDataResponseDto>> GetShopPointsMallActivityDataAsync(Guid id)
    {
        if (await FindAsync(id) is not { } a) return ResponseData<GetShopPointsMallActivityDataResponseDto>.Fail(NotFound, 404);
        // SKU ids come from the Skus that FindAsync loaded with the activity.
        var skuIds = a.Skus.Select(s => s.SkuId).ToList();
        // A line counts only when its SKU belongs to the activity, its sub-order is paid, its
        // total order came from the points mall, and the sub-order was created between StartTime
        // and EndTime inclusive.
        var (users, orders, money, pieces) = await dbContext.SumOrderGoodsAsync(l => skuIds.Contains(l.SkuId) && l.Order.PaymentStatus == PaymentStatus.Paid
            && l.Order.TotalOrder.Source == OrderSource.PointsMall && l.Order.CreationTime >= a.StartTime && l.Order.CreationTime <= a.EndTime);
        // RemainderCount is total release minus exchanged pieces: SKUs releasing 50 and 30 with 12
        // pieces exchanged give 68.
        return ResponseData<GetShopPointsMallActivityDataResponseDto>.Success(new GetShopPointsMallActivityDataResponseDto
        {
            Id = a.Id, Name = a.Name, StartTime = a.StartTime, EndTime = a.EndTime, TotalUser = users, TotalOrder = orders, TotalOrderMoney = money,
            ExchangeCount = pieces, RemainderCount = a.Skus.Sum(s => s.ReleaseCount) - pieces
        });
    }

    /// <summary>
    /// Skus are included because SaveAsync and the statistics read and change them in memory.
    /// Deleted activities count as not found.
    /// </summary>
    private Task<ShopPointsMallActivity?> FindAsync(Guid id) =>
        dbContext.ShopPointsMallActivities.Include(a => a.Skus).FirstOrDefaultAsync(a => a.Id == id && a.Status != Status.Delete);

    /// <summary>
    /// 写入活动信息与规格（按规格Id保留原行及其已兑换数量，去掉未提交的规格）；有规格不存在时答提示且不保存
    /// </summary>
    private async Task<string?> SaveAsync(ShopPointsMallActivity activity, UpdateShopPointsMallActivityRequestDto input)
    {
        // Checks every submitted SKU id in one query and keeps each SKU's GoodsId for new rows. A
        // SkuId repeated in the input passes the check and updates the same row twice, the last
        // values winning.
        var ids = input.ShopGoodSku.Select(s => s.SkuId).ToList();
        var goodsIds = await dbContext.ShopGoodsSkus.Where(s => ids.Contains(s.Id)).ToDictionaryAsync(s => s.Id, s => s.GoodsId);
        // Returns before any field is written, so a failed call leaves the activity unchanged.
        if (ids.Any(id => !goodsIds.ContainsKey(id))) return "商品规格不存在";

        activity.Name = input.Name;
        activity.StartTime = input.StartTime;
        activity.EndTime = input.EndTime;
        activity.IsDirectBuy = input.IsDirectBuy;
        activity.LimitCount = input.LimitCount;
        activity.Status = input.Status;
        // Drops SKU rows that are no longer submitted. Kept rows retain their other stored values;
        // only release count, points and money are overwritten below.
        activity.Skus.RemoveAll(s => !ids.Contains(s.SkuId));
        foreach (var dto in input.ShopGoodSku)
        {
            var sku = activity.Skus.FirstOrDefault(s => s.SkuId == dto.SkuId);
            // New rows take GoodsId from the lookup above, which holds every submitted id once the
            // check has passed.
            if (sku == null) activity.Skus.Add(sku = new ShopPointsMallActivityGoods { SkuId = dto.SkuId, GoodsId = goodsIds[dto.SkuId] });
            sku.ReleaseCount = dto.ReleaseCount;
            sku.Points = dto.Points;
            sku.Money = dto.Money;
        }
        // ActivityType is derived rather than taken from input: Points when any SKU costs more
        // than 0 points, otherwise Free. SKUs at 0 and 200 points give Points.
        activity.ActivityType = activity.Skus.Any(s => s.Points > 0) ? ProbabilityGamesType.Points : ProbabilityGamesType.Free;
        await dbContext.SaveChangesAsync();
        return null;
    }
}
