/*
 * Shared query and mapping helpers for order-line reviews. Reviews scopes reviews to a site and
 * channel through the sub-order's total order, Shown keeps the publicly visible ones, and TypeOf
 * turns a star count into good, medium or bad. The SKU review page and the goods detail counts
 * both load every shown review for their SKU or goods into memory, then count and page there.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Goods;
using QuaviNia.XTime.Shop.Goods.Public.Dto;
using QuaviNia.XTime.Shop.Order;
using QuaviNia.XTime.Shop.Order.Dto.Admin;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Shop;

/// <summary>
/// 订单商品评价的查询与映射，商城端、后台与商品详情共用；好评为 4-5 星，中评 3 星，差评 1-2 星
/// </summary>
public static class ShopOrderGoodsReviewQueries
{
    public const string NotFound = "评价不存在";

    /// <summary>
    /// Shown in place of the user name for anonymous reviews on the SKU review page.
    /// </summary>
    private const string Anonymous = "匿名用户";

    /// <summary>
    /// 站点、渠道下的评价（连同商品行与子订单），新的在前
    /// </summary>
    public static IQueryable<ShopOrderGoodsReview> Reviews(this ShopDbContext dbContext, string siteCode, string channelCode) =>
        dbContext.ShopOrderGoodsReviews.Include(r => r.OrderGoods).ThenInclude(g => g.Order)
            .Where(r => r.OrderGoods.Order.TotalOrder.SiteCode == siteCode && r.OrderGoods.Order.TotalOrder.ChannelCode == channelCode)
            .OrderByDescending(r => r.CreationTime);

    /// <summary>
    /// 对外显示的评价：状态正常且未隐藏
    /// </summary>
    public static IQueryable<ShopOrderGoodsReview> Shown(this IQueryable<ShopOrderGoodsReview> reviews) =>
        reviews.Where(r => r.Status == Status.Normal && !r.IsHidden);

    /// <summary>
    /// Stars of 4 or more are Good, exactly 3 Medium, and every other value, including 0 or below,
    /// Bad. So 5 gives Good and 2 gives Bad.
    /// </summary>
    public static ShopGoodsReviewType TypeOf(int star) => star >= 4 ? ShopGoodsReviewType.Good : star == 3 ? ShopGoodsReviewType.Medium : ShopGoodsReviewType.Bad;

    /// <summary>
    /// The top-level Id is the order line's Id, while the review's own Id sits in the nested DTO. A
    /// missing BusinessReplyTime becomes default(DateTime).
    /// </summary>
    public static ShopOrderGoodsReviewsResponseDto ToResponse(this ShopOrderGoodsReview r, string? userName)
    {
        var g = r.OrderGoods;
        return new ShopOrderGoodsReviewsResponseDto
        {
            Id = g.Id, OrderId = g.OrderId, GoodsId = g.GoodsId, GoodsName = g.GoodsName, SKUId = g.SkuId, SKUName = g.SkuName!, Title = g.Title!,
            SKUThumb = g.SkuThumb!, Specifications = g.Specifications!,
            ShopOrderGoodsReviews = new ShopOrderGoodsReviewsDto
            {
                Id = r.Id, UserMessage = r.Message!, Images = r.Images, Video = r.Video!, Star = r.Star, IsAnonymous = r.IsAnonymous, IsHidden = r.IsHidden,
                Status = r.Status, UserID = r.UserId, UserName = userName!, BusinessReplyMessage = r.BusinessReplyMessage!,
                BusinessReplyTime = r.BusinessReplyTime ?? default, CreateTime = r.CreationTime
            }
        };
    }

    /// <summary>
    /// SKU 的评价分页（对外显示的）及各类评价数；评价人名称取自存下的用户，匿名的显示“匿名用户”
    /// </summary>
    public static async Task<ResponseData<ShopGoodsSkuReviewsPageResponseDto>> SkuReviewsPageAsync(this ShopDbContext dbContext, ShopGoodsSkuReviewsPageRequestDto input)
    {
        // Loads every shown review of the SKU in this site and channel, so the per-type counts
        // cover all reviews rather than only the chosen type.
        var all = await dbContext.Reviews(input.SiteCode, input.ChannelCode).Shown().Where(r => r.OrderGoods.SkuId == input.SkuId).ToListAsync();
        // CountBy yields only types that occur, so the lookups below fall back to 0 for the rest.
        var counts = all.CountBy(r => TypeOf(r.Star)).ToDictionary();
        var chosen = all.Where(r => input.ReviewType == null || TypeOf(r.Star) == input.ReviewType).ToList();
        // Pages in memory. The page total is chosen.Count, counted after the type filter, while
        // AllCount is counted before it: with 10 shown reviews, 6 of them good, ReviewType Good
        // gives total 6 and AllCount 10.
        var page = chosen.Skip((input.PageIndex - 1) * input.PageSize).Take(input.PageSize).ToList();
        // Names are fetched only for this page's users; anonymous rows show the fixed label
        // instead.
        var names = await dbContext.UserNamesAsync(page.Select(r => r.UserId));
        return ResponseData<ShopGoodsSkuReviewsPageResponseDto>.Success(new ShopGoodsSkuReviewsPageResponseDto
        {
            AllCount = all.Count, GoodCount = counts.GetValueOrDefault(ShopGoodsReviewType.Good), MediumCount = counts.GetValueOrDefault(ShopGoodsReviewType.Medium),
            BadCount = counts.GetValueOrDefault(ShopGoodsReviewType.Bad),
            ShopGoodsSkuReviews = new PagedResultDto<ShopGoodsSkuReviewsDto>(chosen.Count, page.Select(r => new ShopGoodsSkuReviewsDto
            {
                Id = r.Id, UserMessage = r.Message!, Images = r.Images, Video = r.Video, Star = r.Star,
                UserName = r.IsAnonymous ? Anonymous : names.GetValueOrDefault(r.UserId)!, BusinessReplyMessage = r.BusinessReplyMessage,
                BusinessReplyTime = r.BusinessReplyTime ?? default, CreateTime = r.CreationTime
            }).ToList())
        });
    }

    /// <summary>
    /// 商城端商品详情，带上该商品对外显示的评价数（总数、有图、有视频、好/中/差评）
    /// </summary>
    public static async Task<ResponseData<GoodsDetailDto>> PublicDetailAsync(this ShopDbContext dbContext, ShopGoods? goods)
    {
        // When Found gives no Data, that answer is returned as is, with no counting.
        var answer = ShopGoodsMapping.Found(goods, g => g.ToPublicDetail());
        if (answer.Data is not { } d) return answer;
        // Filters only by goods id and Shown, without Reviews(), so the counts are not limited to
        // a site or channel.
        var all = await dbContext.ShopOrderGoodsReviews.Shown().Where(r => r.OrderGoods.GoodsId == d.Id).ToListAsync();
        (d.EvaluateCount, d.EvaluatePictureCount, d.EvaluateVideoCount) = (all.Count, all.Count(r => r.Images.Count > 0), all.Count(r => !string.IsNullOrEmpty(r.Video)));
        // Each type uses the same TypeOf thresholds as the SKU review page.
        d.EvaluateGoodCount = all.Count(r => TypeOf(r.Star) == ShopGoodsReviewType.Good);
        d.EvaluateNeutralCount = all.Count(r => TypeOf(r.Star) == ShopGoodsReviewType.Medium);
        d.EvaluateBadCount = all.Count(r => TypeOf(r.Star) == ShopGoodsReviewType.Bad);
        return answer;
    }
}
