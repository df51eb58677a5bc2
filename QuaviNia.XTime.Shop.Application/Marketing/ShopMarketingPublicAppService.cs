/*
 * Serves marketing data to the storefront. It lists a site's activities filtered by status, with
 * in-progress as the default. It shows one activity's goods together with their marketing info,
 * and it lists group-buy groups for an SKU or shows one group. SKU data for the goods comes from
 * IShopGoodsPublicAppService, and marketing info is then attached to each SKU. A group's status
 * depends on its activity's config and the current time, so groups are filtered in memory after
 * loading.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Order;
using QuaviNia.XTime.Shop.Goods;
using QuaviNia.XTime.Shop.Goods.Public.Dto;
using QuaviNia.XTime.Shop.Marketing.Dto.Public;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 营销商城端服务：站点的活动列表（默认进行中）、活动商品及活动价、某SKU可参加的拼团与拼团详情
/// </summary>
public class ShopMarketingPublicAppService(ShopDbContext dbContext, IShopGoodsPublicAppService goodsPublic) : ApplicationService, IShopMarketingPublicAppService
{
    private const string GroupBuyNotFound = "拼团不存在";

    public async Task<ResponseData<List<GetShopMarketingListResponseDto>>> GetShopMarketingListAsync(GetShopMarketingListRequestDto input)
    {
        // The time is taken once, so WhereStatus and the Status(now) shown on each row use the
        // same moment.
        var now = DateTime.Now;
        var query = dbContext.ShopMarketings.Where(m => m.SiteCode == input.SiteCode && m.ChannelCode == input.ChannelCode)
            .WhereStatus(input.ShopMarketingStatus ?? ShopMarketingStatus.InProgress, now);
        if (!string.IsNullOrWhiteSpace(input.Keyword)) query = query.Where(m => m.Title.Contains(input.Keyword));
        if (input.IsRecommend != null) query = query.Where(m => m.IsRecommend == input.IsRecommend);
        if (input.MarketingType != null) query = query.Where(m => m.Type == input.MarketingType);

        // Every matching activity is loaded, with no paging.
        var marketings = await query.OrderByDescending(m => m.CreationTime).ToListAsync();
        // Level names are fetched in one batch. A level with no name comes back as null.
        var levels = await dbContext.LevelNamesAsync(marketings.SelectMany(m => m.LevelIds).ToList());
        return ResponseData<List<GetShopMarketingListResponseDto>>.Success(marketings.Select(m => new GetShopMarketingListResponseDto
        {
            Id = m.Id, MarketingSessionId = m.MarketingSessionId, Title = m.Title, ImgUrl = m.ImgUrl!, Tag = m.Tag!, OrderExpire = m.OrderExpire,
            StartTime = m.StartTime, EndTime = m.EndTime, Type = m.Type, Introduce = m.Introduce!, UseCoupon = m.UseCoupon, UseReduction = m.UseReduction,
            LevelInfos = m.LevelIds.Select(l => new ShopMarketingLevelsDto { Id = l, Name = levels.GetValueOrDefault(l)! }).ToList(),
            UseRedeemPoints = m.UseRedeemPoints, ShopMarketingStatus = m.Status(now), GoodsJoinType = m.GoodsJoinType, IsRecommend = m.IsRecommend
        }).ToList());
    }

    /// <summary>
    /// 进行中活动的商品SKU：商品与SKU信息，及营销信息（活动价见 marketingInfo.goodsList[].presentPrice）
    /// </summary>
    public async Task<ResponseData<ShopGoodsBySKUResponseDto>> GetShopMarketingGoodsAsync(Guid id)
    {
        var m = await dbContext.FindMarketingAsync(id);
        if (m == null) return ResponseData<ShopGoodsBySKUResponseDto>.Fail(ShopMarketingQueries.NotFound, 404);

        // Only main items are shown. Add-on entries are left out.
        var entries = m.Goods.Where(g => !g.IsReachStander).OrderBy(g => g.Sort).ToList();
        // One SKU can have several entries, so the ids are made distinct here and the entries are
        // grouped again for each SKU in the loop.
        var result = (await goodsPublic.GetShopGoodsBySKUAsync(new ShopGoodsBySKURequestDto { SkuIds = entries.Select(e => e.SkuId).Distinct().ToList() })).Data!;
        foreach (var sku in result.SKUGoods)
        {
            // All entries for this SKU are passed together with a delegate that reports whether
            // the SKU is the default one. The first error fails the whole response with 400, even
            // if earlier SKUs have already been filled.
            var (info, error) = await dbContext.MarketingInfoAsync(m, entries.Where(e => e.SkuId == sku.SKUId), _ => sku.GoodsSKUInfo.IsDefaults);
            if (error != null) return ResponseData<ShopGoodsBySKUResponseDto>.Fail(error, 400);
            sku.MarketingInfo = info!;
        }

        return ResponseData<ShopGoodsBySKUResponseDto>.Success(result);
    }

    /// <summary>
    /// 站点进行中的拼团活动里，该SKU尚在拼团中的团（先开先列）
    /// </summary>
    public async Task<ResponseData<PagedResultDto<GetShopMarketingGroupBuyPageResponseDto>>> GetShopMarketingGroupBuyPageAsync(GetShopMarketingGroupBuyPageRequestDto input)
    {
        var now = DateTime.Now;
        // Holds the config of each in-progress group-buy activity for this site and channel, keyed
        // by activity id.
        var configs = await dbContext.ShopMarketings.WhereStatus(ShopMarketingStatus.InProgress, now)
            .Where(m => m.SiteCode == input.SiteCode && m.ChannelCode == input.ChannelCode && m.Type == ShopMarketingType.GroupBuy)
            .ToDictionaryAsync(m => m.Id, m => m.ReadConfig<Dto.Admin.ShopMarketingGroupByConfigDto>());
        var ids = configs.Keys.ToList();
        // The query only takes groups whose activity is a key in configs, so
        // configs[g.MarketingId] always finds an entry. Status needs the config and the time, so
        // filtering to Grouping happens after loading.
        var groups = (await dbContext.ShopMarketingGroupBuys.Include(g => g.Members)
                .Where(g => g.SkuId == input.SkuId && ids.Contains(g.MarketingId)).OrderBy(g => g.CreationTime).ToListAsync())
            .Where(g => g.Status(configs[g.MarketingId], now) == ShopMarketingGroupBuyStatus.Grouping).ToList();
        var names = await dbContext.UserNamesAsync(groups.Select(g => g.GroupUserId));
        // The remaining count never goes below zero. For example, a group size of 3 with 4 members
        // gives 0, not -1.
        return groups.Select(g => new GetShopMarketingGroupBuyPageResponseDto
        {
            Id = g.Id, GroupNumber = configs[g.MarketingId].GroupNumber, RemainderNumber = Math.Max(0, configs[g.MarketingId].GroupNumber - g.Members.Count),
            GroupUser = g.GroupUserId, UserName = names.GetValueOrDefault(g.GroupUserId)!
        }).Paged(input);
    }

    public async Task<ResponseData<GetShopMarketingGroupBuyResponseDto>> GetShopMarketingGroupBuyAsync(Guid id)
    {
        var group = await dbContext.ShopMarketingGroupBuys.Include(g => g.Members).FirstOrDefaultAsync(g => g.Id == id);
        // The activity is looked up only when the group exists. A missing group or a missing
        // activity both give 404.
        var marketing = group == null ? null : await dbContext.ShopMarketings.FindAsync(group.MarketingId);
        if (group == null || marketing == null) return ResponseData<GetShopMarketingGroupBuyResponseDto>.Fail(GroupBuyNotFound, 404);

        // The detail does not check whether the activity is still in progress. It reads the
        // group-buy config as it is stored.
        var config = marketing.ReadConfig<Dto.Admin.ShopMarketingGroupByConfigDto>();
        // The leader's id is added so the leader's name is found even when the leader is not in
        // Members.
        var names = await dbContext.UserNamesAsync(group.Members.Select(m => m.UserId).Append(group.GroupUserId));
        return ResponseData<GetShopMarketingGroupBuyResponseDto>.Success(new GetShopMarketingGroupBuyResponseDto
        {
            Id = group.Id, GroupNumber = config.GroupNumber, RemainderNumber = Math.Max(0, config.GroupNumber - group.Members.Count),
            GroupUser = group.GroupUserId, UserName = names.GetValueOrDefault(group.GroupUserId)!, IsAssembleGroup = config.IsAssembleGroup,
            CreateTime = group.CreationTime, EndTime = group.EndTime(config), Status = group.Status(config, DateTime.Now),
            GroupBuyOrders = group.Members.OrderBy(m => m.CreationTime)
                .Select(m => new ShopMarketingGroupBuyOrderDto { UserId = m.UserId, UserName = names.GetValueOrDefault(m.UserId)! }).ToList()
        });
    }
}
