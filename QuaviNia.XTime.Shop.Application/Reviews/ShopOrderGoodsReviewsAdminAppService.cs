/*
 * Admin access to reviews. It lists every review of a sub-order with reviewer names, and sets
 * status and business reply on one review or on all reviews of a sub-order.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Order.Dto.Admin;
using QuaviNia.XTime.Shop.Shop;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Order;

/// <summary>
/// 订单评价（后台）：子订单的商品评价（显示评价人名称），回复评价并设显示状态
/// </summary>
public class ShopOrderGoodsReviewsAdminAppService(ShopDbContext dbContext) : ApplicationService, IShopOrderGoodsReviewsAdminAppService
{
    public async Task<ResponseData<List<ShopOrderGoodsReviewsResponseDto>>> ShopOrderGoodsReviewsAsync(Guid id)
    {
        // Checks the sub-order first, so an unknown id answers 404 while an existing order with no
        // reviews gets an empty list.
        if (!await dbContext.ShopOrders.AnyAsync(o => o.Id == id)) return ResponseData<List<ShopOrderGoodsReviewsResponseDto>>.Fail(ShopOrderExtensions.OrderNotFound, 404);
        // Reviews of every status are listed, hidden ones included, oldest first.
        var reviews = await dbContext.ShopOrderGoodsReviews.Include(r => r.OrderGoods).Where(r => r.OrderGoods.OrderId == id).OrderBy(r => r.CreationTime).ToListAsync();
        var names = await dbContext.UserNamesAsync(reviews.Select(r => r.UserId));
        return ResponseData<List<ShopOrderGoodsReviewsResponseDto>>.Success(reviews.Select(r => r.ToResponse(names.GetValueOrDefault(r.UserId))).ToList());
    }

    /// <summary>
    /// id 为评价Id；为子订单Id时回复该订单的全部评价
    /// </summary>
    public async Task<ResponseData<UpdateShopOrderGoodsReviewsResponseDto>> UpdateShopOrderGoodsReviewsAsync(Guid id, UpdateShopOrderGoodsReviewsRequestDto input)
    {
        // One query matches either a review Id or a sub-order Id; with a sub-order Id every review
        // of that sub-order is updated.
        var reviews = await dbContext.ShopOrderGoodsReviews.Where(r => r.Id == id || r.OrderGoods.OrderId == id).ToListAsync();
        if (reviews.Count == 0) return ResponseData<UpdateShopOrderGoodsReviewsResponseDto>.Fail(ShopOrderGoodsReviewQueries.NotFound, 404);
        foreach (var review in reviews)
        {
            // A null Status keeps each review's status. A null reply leaves the reply and its time
            // untouched; otherwise both are overwritten with the current time.
            review.Status = input.Status ?? review.Status;
            if (input.BusinessReplyMessage == null) continue;
            (review.BusinessReplyMessage, review.BusinessReplyTime) = (input.BusinessReplyMessage, DateTime.Now);
        }

        await dbContext.SaveChangesAsync();
        return ResponseData<UpdateShopOrderGoodsReviewsResponseDto>.Success(new UpdateShopOrderGoodsReviewsResponseDto { Result = true });
    }
}
