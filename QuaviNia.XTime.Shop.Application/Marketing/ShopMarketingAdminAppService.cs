/*
 * Back-office operations for marketing campaigns and their per-type settings. Create and edit both
 * go through SaveAsync, which overwrites the campaign fields, applies goods deletions and upserts,
 * and checks SKU time clashes before anything is saved. Configs go through SaveConfigAsync, which
 * keeps one config per site, channel and type. The listing and detail views resolve level names
 * and SKU data through bulk lookups, and the data and goods queries report order totals and SKU
 * settings across campaigns.
 */
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Goods;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using QuaviNia.XTime.Shop.Order;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 营销后台服务：营销活动的分页、详情、新建、编辑、停用与删除（同一SKU不可在时段重叠的两个活动中），营销配置，活动商品信息
/// </summary>
public class ShopMarketingAdminAppService(ShopDbContext dbContext) : ApplicationService, IShopMarketingAdminAppService
{
    private const string ConfigNotFound = "营销配置不存在";

    public async Task<ResponseData<PagedResultDto<ShopMarketingPageResponseDto>>> GetMarketingPageFunctionAsync(ShopMarketingPageRequestDto input)
    {
        // A single timestamp serves both the status filter and the displayed status, so a campaign
        // cannot change status between the two.
        var now = DateTime.Now;
        var query = dbContext.ShopMarketings.Where(m => m.SiteCode == input.SiteCode && m.ChannelCode == input.ChannelCode && m.Type == input.Type)
            .WhereStatus(input.Status, now);
        // The keyword matches the title only.
        if (!string.IsNullOrWhiteSpace(input.Keyword)) query = query.Where(m => m.Title.Contains(input.Keyword));

        // Newest campaigns first; paging runs in the database, and statuses are computed only for
        // the rows on the page.
        var marketings = await query.OrderByDescending(m => m.CreationTime).PageAsync(input);
        var items = marketings.Items.Select(m => new ShopMarketingPageResponseDto
        {
            Id = m.Id, Title = m.Title, StartTime = m.StartTime, EndTime = m.EndTime, Status = m.Status(now), Type = m.Type
        }).ToList();
        return ResponseData<PagedResultDto<ShopMarketingPageResponseDto>>.Success(new PagedResultDto<ShopMarketingPageResponseDto>(marketings.TotalCount, items));
    }

    public async Task<ResponseData<ShopMarketingDetailDto>> GetMarketingDetailFunctionAsync(Guid id)
    {
        var m = await dbContext.FindMarketingAsync(id);
        if (m == null) return ResponseData<ShopMarketingDetailDto>.Fail(ShopMarketingQueries.NotFound, 404);

        // Level names and SKU data are each fetched in one bulk lookup rather than once per goods
        // line.
        var levels = await dbContext.LevelNamesAsync(m.LevelIds);
        var skus = await dbContext.SkusWithGoodsAsync(m.Goods.Select(g => g.SkuId).ToList());
        ShopMarketingGoodsDto ToDto(ShopMarketingGoods e)
        {
            // A SKU missing from the lookup yields an empty ShopGoodsSku and a null goods name
            // instead of failing the whole detail.
            var (s, goodsName) = skus.GetValueOrDefault(e.SkuId, (new ShopGoodsSku(), null!));
            return new ShopMarketingGoodsDto
            {
                Id = e.Id, GoodType = e.GoodType, DiscountType = e.DiscountType, GoodsId = e.GoodsId, Name = goodsName, SkuId = e.SkuId, SkuName = s.Name!,
                Specifications = s.Specifications!, MarketPrice = s.MarketPrice, CostPrice = s.CostPrice, Price = s.Price, Title = s.Title!, Thumb = s.Thumb!,
                Images = s.Images!, Discount = e.Discount, ReduceMoney = e.ReduceMoney, PresentPrice = e.PresentPrice, Stock = e.Stock, HtmlUrl = e.HtmlUrl!,
                DiscountLevel = e.DiscountLevel, Sort = e.Sort
            };
        }

        // Goods are ordered by Sort once, so both lists built below keep that order.
        var goods = m.Goods.OrderBy(g => g.Sort).ToList();
        // Config is parsed back into a JsonElement; reach-standard goods form a second list
        // grouped by DiscountLevel, lowest level first, with each group keeping the Sort order.
        return ResponseData<ShopMarketingDetailDto>.Success(new ShopMarketingDetailDto
        {
            Id = m.Id, MarketingSessionId = m.MarketingSessionId, Title = m.Title, ImgUrl = m.ImgUrl!, Tag = m.Tag!, OrderExpire = m.OrderExpire, Type = m.Type,
            Introduce = m.Introduce!, LevelInfos = m.LevelIds.Select(l => new ShopMarketingLevelsDto { Id = l, Name = levels.GetValueOrDefault(l)! }).ToList(),
            StartTime = m.StartTime, EndTime = m.EndTime, UseCoupon = m.UseCoupon, UseReduction = m.UseReduction, UseRedeemPoints = m.UseRedeemPoints,
            Config = JsonSerializer.Deserialize<JsonElement>(m.Config), GoodsJoinType = m.GoodsJoinType,
            GoodsList = goods.Where(g => !g.IsReachStander).Select(ToDto).ToList(),
            ReachStanderGoodsList = goods.Where(g => g.IsReachStander).GroupBy(g => g.DiscountLevel).OrderBy(g => g.Key)
                .Select(g => new ShopMarketingReachStanderGoodsDto { DiscountLevel = g.Key, GoodsList = g.Select(ToDto).ToList() }).ToList(),
            DiscountConfigs = m.DiscountConfigs, FullDiscountUnitType = m.FullDiscountUnitType, FullDiscountType = m.FullDiscountType, IsRecommend = m.IsRecommend
        });
    }

    public async Task<ResponseData<ShopMarketingCreateUpdateResponseDto>> AddMarketingFunctionAsync(ShopMarketingCreateDto input)
    {
        // The new campaign is tracked before SaveAsync fills it in, and nothing reaches the
        // database unless SaveAsync passes the clash check and saves.
        var marketing = new ShopMarketing { Id = Guid.NewGuid(), SiteCode = input.SiteCode, ChannelCode = input.ChannelCode, CreationTime = DateTime.Now };
        dbContext.ShopMarketings.Add(marketing);
        // The create DTO is copied into the update shape so both paths share SaveAsync, and the
        // session id is assigned explicitly after the copy.
        var update = ShopGoodsMapping.Copy<ShopMarketingUpdateDto>(input);
        update.marketingSessionId = input.MarketingSessionId;
        return await SaveAsync(marketing, update);
    }

    public async Task<ResponseData<ShopMarketingCreateUpdateResponseDto>> UpdateMarketingFunctionAsync(Guid id, ShopMarketingUpdateDto input)
    {
        var marketing = await dbContext.FindMarketingAsync(id);
        return marketing == null ? ResponseData<ShopMarketingCreateUpdateResponseDto>.Fail(ShopMarketingQueries.NotFound, 404) : await SaveAsync(marketing, input);
    }

    /// <summary>
    /// 启用（状态随时间段）、禁用（手动停止）或删除
    /// </summary>
    public async Task<ResponseData<ShopMarketingCreateUpdateResponseDto>> UpdateMarketingStatusFunctionAsync(Guid id, ShopMarketingStatusUpdateDto input)
    {
        var marketing = await dbContext.ShopMarketings.FindAsync(id);
        if (marketing == null) return ResponseData<ShopMarketingCreateUpdateResponseDto>.Fail(ShopMarketingQueries.NotFound, 404);
        // Delete removes the campaign; any other status sets IsStopped only when it is Disable, so
        // Enable clears a manual stop and the time window governs the status again.
        if (input.Status == Status.Delete) dbContext.ShopMarketings.Remove(marketing);
        else marketing.IsStopped = input.Status == Status.Disable;
        await dbContext.SaveChangesAsync();
        return ResponseData<ShopMarketingCreateUpdateResponseDto>.Success(new ShopMarketingCreateUpdateResponseDto { Result = true, Id = id });
    }

    public async Task<ResponseData<ShopMarketingConfigCreateUpdateResponseDto>> AddMarketingConfigFunctionAsync(ShopMarketingConfigCreateDto input)
    {
        var config = new ShopMarketingConfig { Id = Guid.NewGuid(), SiteCode = input.SiteCode, ChannelCode = input.ChannelCode, CreationTime = DateTime.Now };
        dbContext.ShopMarketingConfigs.Add(config);
        return await SaveConfigAsync(config, input.Type, input.Config);
    }

    public async Task<ResponseData<ShopMarketingConfigCreateUpdateResponseDto>> UpdateMarketingConfigFunctionAsync(Guid id, ShopMarketingConfigUpdateDto input)
    {
        var config = await dbContext.ShopMarketingConfigs.FindAsync(id);
        return config == null ? ResponseData<ShopMarketingConfigCreateUpdateResponseDto>.Fail(ConfigNotFound, 404) : await SaveConfigAsync(config, input.Type, input.Config);
    }

    public async Task<ResponseData<PagedResultDto<ShopMarketingConfigPageResponseDto>>> GetMarketingConfigPageFunctionAsync(ShopMarketingConfigPageRequestDto input)
    {
        var query = dbContext.ShopMarketingConfigs.Where(c => c.SiteCode == input.SiteCode && c.ChannelCode == input.ChannelCode);
        // A null Type lists configs of every type.
        if (input.Type != null) query = query.Where(c => c.Type == input.Type);
        var configs = await query.OrderBy(c => c.Type).PageAsync(input);
        var items = configs.Items.Select(c => new ShopMarketingConfigPageResponseDto { Id = c.Id, Type = c.Type, Config = JsonSerializer.Deserialize<JsonElement>(c.Config) }).ToList();
        return ResponseData<PagedResultDto<ShopMarketingConfigPageResponseDto>>.Success(new PagedResultDto<ShopMarketingConfigPageResponseDto>(configs.TotalCount, items));
    }

    /// <summary>
    /// Returns the config with its stored JSON parsed back into a JsonElement.
    /// </summary>
    public async Task<ResponseData<ShopMarketingConfigDetailDto>> GetMarketingConfigDetailFunctionAsync(Guid id) =>
        await dbContext.ShopMarketingConfigs.FindAsync(id) is { } c
            ? ResponseData<ShopMarketingConfigDetailDto>.Success(new ShopMarketingConfigDetailDto
            {
                Id = c.Id, SiteCode = c.SiteCode, ChannelCode = c.ChannelCode, Type = c.Type, Config = JsonSerializer.Deserialize<JsonElement>(c.Config)
            })
            : ResponseData<ShopMarketingConfigDetailDto>.Fail(ConfigNotFound, 404);

    /// <summary>
    /// 活动数据：名下商品行（MarketingId 为本活动）所在的未关闭订单的参与用户数、订单数与金额（这些行的实付之和）
    /// </summary>
    public async Task<ResponseData<GetMarketingDataResponseDto>> GetMarketingDataAsync(Guid id)
    {
        // A missing campaign answers 404 rather than zero totals.
        if (!await dbContext.ShopMarketings.AnyAsync(m => m.Id == id)) return ResponseData<GetMarketingDataResponseDto>.Fail(ShopMarketingQueries.NotFound, 404);
        // Only goods lines tagged with this campaign count, and lines belonging to closed orders
        // are excluded.
        var (users, orders, money, _) = await dbContext.SumOrderGoodsAsync(l => l.MarketingId == id && l.Order.Status != OrderStatus.Closed);
        return ResponseData<GetMarketingDataResponseDto>.Success(new GetMarketingDataResponseDto { Id = id, TotalUser = users, TotalOrder = orders, TotalOrderMoney = money });
    }

    /// <summary>
    /// 站点、渠道下参与营销活动的SKU（可按活动、分类、关键字筛选）及其活动设置
    /// </summary>
    public async Task<ResponseData<PagedResultDto<MarketingGoodsSkuPageResponseDto>>> MarketingGoodsAsync(MarketingGoodsPageRequestDto input)
    {
        // All joins are inner, so a goods line is left out when its campaign, SKU or goods row is
        // missing, or when its goods fail the site, channel, category and keyword filter. Rows are
        // ordered newest campaign first, then regular goods before reach-standard ones (false
        // sorts first), then by Sort.
        var query = from e in dbContext.ShopMarketingGoods
            join m in dbContext.ShopMarketings on e.MarketingId equals m.Id
            join s in dbContext.ShopGoodsSkus on e.SkuId equals s.Id
            join g in dbContext.ShopGoods.Filter(input.SiteCode, input.ChannelCode, input.CategoryId, input.Keyword) on s.GoodsId equals g.Id
            where input.MarketingId == null || e.MarketingId == input.MarketingId
            orderby m.CreationTime descending, e.IsReachStander, e.Sort
            select new MarketingGoodsSkuPageResponseDto
            {
                SkuId = s.Id, Title = s.Title!, Name = s.Name!, Specifications = s.Specifications!, Price = s.Price, MarketPrice = s.MarketPrice,
                CostPrice = s.CostPrice, Stock = s.Stock, Thumb = s.Thumb!, Images = s.Images!,
                GoodsInfo = new MarketingGoodsDto
                {
                    Id = e.Id, MarketingId = e.MarketingId, GoodType = e.GoodType, DiscountType = e.DiscountType, GoodsId = e.GoodsId, SkuId = e.SkuId,
                    Discount = e.Discount, ReduceMoney = e.ReduceMoney, PresentPrice = e.PresentPrice, Stock = e.Stock, HtmlUrl = e.HtmlUrl!,
                    DiscountLevel = e.DiscountLevel, Sort = e.Sort
                }
            };
        return await query.PagedAsync(input);
    }

    /// <summary>
    /// 写入活动的设置与商品（先删后增改），SKU 与时段重叠的其他活动冲突时拒绝
    /// </summary>
    private async Task<ResponseData<ShopMarketingCreateUpdateResponseDto>> SaveAsync(ShopMarketing m, ShopMarketingUpdateDto input)
    {
        // Every campaign field is overwritten from the input, so an update must send the full
        // campaign rather than only the changed fields; null LevelIds and DiscountConfigs become
        // empty lists.
        m.MarketingSessionId = input.marketingSessionId;
        m.Title = input.Title;
        m.Introduce = input.Introduce;
        m.ImgUrl = input.ImgUrl;
        m.Tag = input.Tag;
        m.StartTime = input.StartTime;
        m.EndTime = input.EndTime;
        m.OrderExpire = input.OrderExpire;
        m.Type = input.Type;
        m.LevelIds = input.LevelIds ?? [];
        m.GoodsJoinType = input.GoodsJoinType;
        m.DiscountConfigs = input.DiscountConfigs ?? [];
        m.UseCoupon = input.UseCoupon;
        m.UseReduction = input.UseReduction;
        m.UseRedeemPoints = input.UseRedeemPoints;
        // Config is stored as serialized JSON text of whatever object the input carries.
        m.Config = JsonSerializer.Serialize(input.Config);
        m.IsRecommend = input.IsRecommend;
        m.FullDiscountUnitType = input.FullDiscountUnitType;
        m.FullDiscountType = input.FullDiscountType;

        // Ids from both delete lists are removed from the campaign's goods, whichever list each id
        // came from.
        var deleted = (input.DeleteGoodsList ?? []).Concat(input.DeleteReachStanderGoodsList ?? []).ToList();
        m.Goods.RemoveAll(g => deleted.Contains(g.Id));
        // Regular and reach-standard entries are processed in one pass, each tagged with the flag
        // that sets IsReachStander.
        foreach (var (dto, reach) in (input.GoodsList ?? []).Select(d => (d, false)).Concat((input.ReachStanderGoodsList ?? []).Select(d => (d, true))))
        {
            // An entry updates the existing goods line with the same Id; an unknown or empty Id,
            // including one deleted just above, creates a new line with a fresh Id.
            var entry = m.Goods.FirstOrDefault(g => g.Id == dto.Id);
            if (entry == null)
            {
                entry = new ShopMarketingGoods { Id = Guid.NewGuid(), MarketingId = m.Id };
                dbContext.ShopMarketingGoods.Add(entry); // 加入跟踪时自动挂到 m.Goods
            }

            entry.IsReachStander = reach;
            entry.GoodType = dto.GoodType;
            entry.DiscountType = dto.DiscountType;
            entry.GoodsId = dto.GoodsId;
            entry.SkuId = dto.SkuId;
            entry.Discount = dto.Discount;
            entry.ReduceMoney = dto.ReduceMoney;
            entry.PresentPrice = dto.PresentPrice;
            entry.Stock = dto.Stock;
            entry.HtmlUrl = dto.HtmlUrl;
            entry.DiscountLevel = dto.DiscountLevel;
            entry.Sort = dto.Sort;
        }

        // Only regular goods are checked and the campaign itself is excluded; the check runs
        // before SaveChangesAsync, so a clash leaves the database untouched.
        var clashes = await dbContext.SkuClashesAsync(m.StartTime, m.EndTime, m.Goods.Where(g => !g.IsReachStander).Select(g => g.SkuId).ToList(), m.Id);
        if (clashes.Count > 0)
        {
            // The message lists every clashing SKU id, joined with 、.
            return ResponseData<ShopMarketingCreateUpdateResponseDto>.Fail($"SKU已在同一时段的其他营销活动中：{string.Join("、", clashes.Select(c => c.skuId))}", 400);
        }

        await dbContext.SaveChangesAsync();
        return ResponseData<ShopMarketingCreateUpdateResponseDto>.Success(new ShopMarketingCreateUpdateResponseDto { Result = true, Id = m.Id });
    }

    /// <summary>
    /// 每站点、渠道每种营销类型只有一份配置
    /// </summary>
    private async Task<ResponseData<ShopMarketingConfigCreateUpdateResponseDto>> SaveConfigAsync(ShopMarketingConfig config, ShopMarketingType type, object value)
    {
        // The uniqueness check skips the config's own row, so saving an existing config under its
        // current type passes; for a new config, the fresh Id matches nothing.
        if (await dbContext.ShopMarketingConfigs.AnyAsync(c => c.Id != config.Id && c.SiteCode == config.SiteCode && c.ChannelCode == config.ChannelCode && c.Type == type))
        {
            return ResponseData<ShopMarketingConfigCreateUpdateResponseDto>.Fail("该营销类型的配置已存在", 400);
        }

        // Type and value are assigned only after the check, so a rejected change leaves the
        // tracked entity as it was.
        config.Type = type;
        config.Config = JsonSerializer.Serialize(value);
        await dbContext.SaveChangesAsync();
        return ResponseData<ShopMarketingConfigCreateUpdateResponseDto>.Success(new ShopMarketingConfigCreateUpdateResponseDto { Result = true, Id = config.Id });
    }
}
