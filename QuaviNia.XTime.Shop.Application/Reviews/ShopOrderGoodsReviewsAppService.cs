/*
 * Storefront review actions for the signed-in user; every method answers 401 when CurrentUser.Id
 * is absent. Creating a review writes the review and marks its order line as reviewed in one
 * SaveChangesAsync. That IsReview flag is what both the duplicate check and the unreviewed-lines
 * page read. Apart from create, the methods only touch reviews whose UserId is the current user.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Order;
using QuaviNia.XTime.Shop.Order.Dto.Admin;
using QuaviNia.XTime.Shop.Shop.Dto.ShopOrderGoodsReviews;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using static QuaviNia.XTime.Shop.Shop.ShopOrderGoodsReviewQueries;

namespace QuaviNia.XTime.Shop.Shop;

/// <summary>
/// 商品评价（商城端）：已完成订单的商品行各评价一次（星级、内容、图片、视频），自己的评价分页、详情与修改（匿名、隐藏、状态），未评价的商品行分页
/// </summary>
public class ShopOrderGoodsReviewsAppService(ShopDbContext dbContext) : ApplicationService, IShopOrderGoodsReviewsAppService
{
    private const string SignIn = "请先登录";

    public async Task<ResponseData<CreateShopOrderGoodsReviewsResponseDto>> CreateShopOrderGoodsReviewsAsync(CreateShopOrderGoodsReviewsRequestDto input)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<CreateShopOrderGoodsReviewsResponseDto>.Fail(SignIn, 401);
        // 订单Id 可为子订单或总订单的Id
        var line = await dbContext.ShopOrderGoods.Include(g => g.Order).FirstOrDefaultAsync(g => g.Id == input.OrderGoodsId
            && (g.OrderId == input.OrderId || g.Order.TotalOrderId == input.OrderId) && g.Order.TotalOrder.UserId == userId);
        // Not found covers a wrong line id, an order id matching neither the sub-order nor its
        // total order, and a line from another user's total order.
        if (line == null) return ResponseData<CreateShopOrderGoodsReviewsResponseDto>.Fail("订单商品不存在", 404);
        // Only a line whose sub-order is Finished can be reviewed.
        if (line.Order.Status != OrderStatus.Finished) return ResponseData<CreateShopOrderGoodsReviewsResponseDto>.Fail("订单完成后才能评价");
        // The line's IsReview flag blocks a second review of the same line.
        if (line.IsReview == IsReview.Yes) return ResponseData<CreateShopOrderGoodsReviewsResponseDto>.Fail("该商品已评价");
        // A null Images becomes an empty list. New reviews start in Status.Normal and are shown
        // publicly unless IsHidden is set.
        var review = new ShopOrderGoodsReview
        {
            Id = Guid.NewGuid(), OrderGoodsId = line.Id, UserId = userId, Message = input.Message, Images = input.Images ?? [], Video = input.Video,
            Star = input.Star, IsAnonymous = input.IsAnonymous, IsHidden = input.IsHidden, Status = Status.Normal, CreationTime = DateTime.Now
        };
        dbContext.ShopOrderGoodsReviews.Add(review);
        (line.IsReview, line.ReviewId) = (IsReview.Yes, review.Id);
        // One save inserts the review and writes IsReview and ReviewId on the line together.
        await dbContext.SaveChangesAsync();
        return ResponseData<CreateShopOrderGoodsReviewsResponseDto>.Success(new CreateShopOrderGoodsReviewsResponseDto { Result = true });
    }

    public async Task<ResponseData<PagedResultDto<ShopOrderGoodsReviewsPageResponseDto>>> ShopOrderGoodsReviewsPageAsync(ShopOrderGoodsReviewsPageRequestDto input)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<PagedResultDto<ShopOrderGoodsReviewsPageResponseDto>>.Fail(SignIn, 401);
        // Deleted reviews are left out, but hidden ones stay in the user's own list; newest-first
        // order comes from Reviews().
        var query = dbContext.Reviews(input.SiteCode, input.ChannelCode).Where(r => r.UserId == userId && r.Status != Status.Delete);
        // OrderId here is the total order's Id, not the sub-order's.
        return await query.Select(r => new ShopOrderGoodsReviewsPageResponseDto
        {
            Id = r.Id, OrderId = r.OrderGoods.Order.TotalOrderId, OrderGoodsId = r.OrderGoodsId, GoodsId = r.OrderGoods.GoodsId, GoodsName = r.OrderGoods.GoodsName,
            SKUId = r.OrderGoods.SkuId, SKUName = r.OrderGoods.SkuName!, Title = r.OrderGoods.Title!, SKUThumb = r.OrderGoods.SkuThumb!,
            Specifications = r.OrderGoods.Specifications!, Message = r.Message!, Images = r.Images, Video = r.Video!, Star = r.Star, IsAnonymous = r.IsAnonymous,
            IsHidden = r.IsHidden, Status = r.Status, BusinessReplyMessage = r.BusinessReplyMessage!, BusinessReplyTime = r.BusinessReplyTime, CreateTime = r.CreationTime
        }).PagedAsync(input);
    }

    public async Task<ResponseData<ShopOrderGoodsReviewsResponseDto>> GetShopOrderGoodsReviewsAsync(Guid id)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<ShopOrderGoodsReviewsResponseDto>.Fail(SignIn, 401);
        // Only ownership is checked; the review is returned whatever its status or hidden flag.
        var review = await dbContext.ShopOrderGoodsReviews.Include(r => r.OrderGoods).FirstOrDefaultAsync(r => r.Id == id && r.UserId == userId);
        return review == null ? ResponseData<ShopOrderGoodsReviewsResponseDto>.Fail(NotFound, 404)
            : ResponseData<ShopOrderGoodsReviewsResponseDto>.Success(review.ToResponse((await dbContext.UserNamesAsync([userId])).GetValueOrDefault(userId)));
    }

    public async Task<ResponseData<ChangeShopOrderGoodsReviewsResponseDto>> ChangeShopOrderGoodsReviewsAsync(Guid id, ChangeShopOrderGoodsReviewsRequestDto input)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<ChangeShopOrderGoodsReviewsResponseDto>.Fail(SignIn, 401);
        var review = await dbContext.ShopOrderGoodsReviews.FirstOrDefaultAsync(r => r.Id == id && r.UserId == userId);
        if (review == null) return ResponseData<ChangeShopOrderGoodsReviewsResponseDto>.Fail(NotFound, 404);
        // Each null field keeps its stored value. Setting Status to Delete drops the review from
        // the user's page list.
        review.IsAnonymous = input.IsAnonymous ?? review.IsAnonymous;
        review.IsHidden = input.IsHidden ?? review.IsHidden;
        review.Status = input.Status ?? review.Status;
        await dbContext.SaveChangesAsync();
        return ResponseData<ChangeShopOrderGoodsReviewsResponseDto>.Success(new ChangeShopOrderGoodsReviewsResponseDto { Result = true });
    }

    public async Task<ResponseData<PagedResultDto<ShopOrderGoodsNotReviewsPageResponseDto>>> ShopOrderGoodsNotReviewsPageAsync(ShopOrderGoodsNotReviewsPageRequestDto input)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<PagedResultDto<ShopOrderGoodsNotReviewsPageResponseDto>>.Fail(SignIn, 401);
        // Lines of finished sub-orders not yet reviewed, in this user's total orders that are not
        // deleted, within the given site and channel.
        var query = dbContext.ShopOrderGoods.Where(g => g.IsReview == IsReview.No && g.Order.Status == OrderStatus.Finished && g.Order.TotalOrder.UserId == userId
            && !g.Order.TotalOrder.IsDeleted && g.Order.TotalOrder.SiteCode == input.SiteCode && g.Order.TotalOrder.ChannelCode == input.ChannelCode);
        // Most recently finished sub-orders come first.
        return await query.OrderByDescending(g => g.Order.FinishTime)
            .Select(g => new ShopOrderGoodsNotReviewsPageResponseDto
            {
                Id = g.Id, OrderId = g.Order.TotalOrderId, ActualPrice = g.RealPayMoney, Count = g.Count, GoodsId = g.GoodsId, GoodsName = g.GoodsName, SKUId = g.SkuId,
                SKUName = g.SkuName!, Title = g.Title!, SKUThumb = g.SkuThumb!, Specifications = g.Specifications!
            }).PagedAsync(input);
    }
}
