/*
 * Handles group solitaires in the back office, across all leaders of a site. Paging and detail
 * reuse ShopGroupSolitaireQueries without a user id. Status flips between Enable and Disable. A
 * separate page lists the sub-orders that contain goods lines linked to a solitaire. That order
 * page first checks that the solitaire exists, then pages the orders, then looks up the user names
 * for the whole page in one batch.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using static QuaviNia.XTime.Shop.Order.ShopOrderExtensions;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 群接龙（后台）：站点下全部团长的接龙分页、详情、启用/禁用切换，及接龙的订单分页
/// </summary>
public class ShopGroupSolitaireAdminAppService(ShopDbContext dbContext) : ApplicationService, IShopGroupSolitaireAdminAppService
{
    /// <summary>
    /// No userId is passed, so solitaires of every leader in the site are listed.
    /// </summary>
    public Task<ResponseData<PagedResultDto<GetShopGroupSolitairePageResponseDto>>> GetShopGroupSolitairePageAsync(GetShopGroupSolitairePageRequestDto input) =>
        dbContext.GroupSolitairePageAsync(input);

    public async Task<ResponseData<UpdateShopGroupSolitaireStatusResponseDto>> UpdateShopGroupSolitaireStatusAsync(Guid id)
    {
        var solitaire = await dbContext.ShopGroupSolitaires.FindAsync(id);
        if (solitaire == null) return ResponseData<UpdateShopGroupSolitaireStatusResponseDto>.Fail(ShopGroupSolitaireQueries.NotFound, 404);

        // Any status other than Enable becomes Enable, so two calls in a row bring a solitaire
        // back to where it started.
        solitaire.Status = solitaire.Status == Status.Enable ? Status.Disable : Status.Enable;
        await dbContext.SaveChangesAsync();
        return ResponseData<UpdateShopGroupSolitaireStatusResponseDto>.Success(new UpdateShopGroupSolitaireStatusResponseDto { Result = true });
    }

    /// <summary>
    /// FindAsync gives null for an unknown id, and GroupSolitaireInfoAsync turns that null into a
    /// 404.
    /// </summary>
    public async Task<ResponseData<GetShopGroupSolitaireResponseDto>> GetShopGroupSolitaireAsync(Guid id) =>
        await dbContext.GroupSolitaireInfoAsync(await dbContext.ShopGroupSolitaires.FindAsync(id));

    /// <summary>
    /// 接龙的订单：含指向该接龙的商品行的子订单（新的在前），只列出这些商品行
    /// </summary>
    public async Task<ResponseData<PagedResultDto<GetShopGroupSolitaireOrdersPageResponseDto>>> GetShopGroupSolitaireOrdersAsync(GetShopGroupSolitaireOrdersPageRequestDto input)
    {
        if (!await dbContext.ShopGroupSolitaires.AnyAsync(s => s.Id == input.Id))
        {
            return ResponseData<PagedResultDto<GetShopGroupSolitaireOrdersPageResponseDto>>.Fail(ShopGroupSolitaireQueries.NotFound, 404);
        }

        // The filtered Include loads only the goods lines of this solitaire. OrderMoney below is
        // still the whole sub-order's TotalPayMoney. For example, an order with lines from two
        // solitaires shows one line here but its full paid amount.
        var orders = await dbContext.ShopOrders.Where(o => o.Goods.Any(g => g.GroupSolitaireId == input.Id)).Include(o => o.TotalOrder)
            .Include(o => o.Goods.Where(g => g.GroupSolitaireId == input.Id)).OrderByDescending(o => o.CreationTime).PageAsync(input);
        // The names of every buyer on the page are fetched in one call. A user with no stored name
        // gets a null UserName.
        var names = await dbContext.UserNamesAsync(orders.Items.Select(o => o.TotalOrder.UserId));
        var items = orders.Items.Select(o => new GetShopGroupSolitaireOrdersPageResponseDto
        {
            OrderId = o.Id, OrderNo = o.OrderNo, UserId = o.TotalOrder.UserId, UserName = names.GetValueOrDefault(o.TotalOrder.UserId), OrderMoney = o.TotalPayMoney,
            GroupSolitaireOrderGoods = o.Goods.Select(g => new ShopGroupSolitaireOrderGoods
            {
                GoodsId = g.GoodsId, GoodsName = g.GoodsName, SKUId = g.SkuId, SKUName = g.SkuName!, SKUThumb = g.SkuThumb, Specifications = g.Specifications,
                ActualPrice = g.Price, Count = g.Count
            }).ToList()
        }).ToList();
        // TotalCount counts orders, not goods lines.
        return ResponseData<PagedResultDto<GetShopGroupSolitaireOrdersPageResponseDto>>.Success(
            new PagedResultDto<GetShopGroupSolitaireOrdersPageResponseDto>(orders.TotalCount, items));
    }
}
