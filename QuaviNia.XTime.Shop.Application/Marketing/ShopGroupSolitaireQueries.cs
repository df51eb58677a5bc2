/*
 * Holds query helpers on ShopDbContext that both the admin and the leader solitaire services use.
 * Paging filters by site and, optionally, by leader, type and title keyword, with the newest
 * first. Detail takes a solitaire the caller has already loaded, or null, so each caller applies
 * its own visibility rule. It then adds goods data for that solitaire's SKUs.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 群接龙的分页与详情（后台与团长共用）
/// </summary>
public static class ShopGroupSolitaireQueries
{
    /// <summary>
    /// Both solitaire services return this message for a 404.
    /// </summary>
    public const string NotFound = "接龙不存在";

    /// <summary>
    /// 站点下的接龙，按类型与标题关键字筛选；给了 userId 时只取该团长的
    /// </summary>
    public static async Task<ResponseData<PagedResultDto<GetShopGroupSolitairePageResponseDto>>> GroupSolitairePageAsync(this ShopDbContext dbContext,
        GetShopGroupSolitairePageRequestDto input, Guid? userId = null)
    {
        // The userId == null test lets a single query serve both the admin list and the leader's
        // own list.
        var query = dbContext.ShopGroupSolitaires.Where(s => s.SiteCode == input.SiteCode && (userId == null || s.UserId == userId));
        if (input.GroupSolitaireType != null) query = query.Where(s => s.GroupSolitaireType == input.GroupSolitaireType);
        if (!string.IsNullOrWhiteSpace(input.Keyword)) query = query.Where(s => s.Title.Contains(input.Keyword));

        // Newest first. PagedAsync takes its paging values from input.
        return await query.OrderByDescending(s => s.CreationTime)
            .Select(s => new GetShopGroupSolitairePageResponseDto
            {
                Id = s.Id, GroupSolitaireType = s.GroupSolitaireType, Title = s.Title, Synopsis = s.Synopsis, Images = s.Images, StartTime = s.StartTime,
                EndTime = s.EndTime, IsPublic = s.IsPublic, Status = s.Status
            })
            .PagedAsync(input);
    }

    /// <summary>
    /// 接龙详情，连同其 SKU 的商品名称与售价（按 SkuIds 的顺序）；未找到答 404
    /// </summary>
    public static async Task<ResponseData<GetShopGroupSolitaireResponseDto>> GroupSolitaireInfoAsync(this ShopDbContext dbContext, ShopGroupSolitaire? s)
    {
        // The caller's lookup returning null is the only not-found case handled here.
        if (s == null) return ResponseData<GetShopGroupSolitaireResponseDto>.Fail(NotFound, 404);
        // The join drops any SKU whose goods row is missing, and ids with no SKU row give nothing
        // at all. So Goods can be shorter than SkuIds.
        var goods = await (from k in dbContext.ShopGoodsSkus.Where(k => s.SkuIds.Contains(k.Id))
                           join g in dbContext.ShopGoods on k.GoodsId equals g.Id
                           select new ShopGroupSolitaireGoods
                           {
                               // Price is the SKU's current price, read when the request is made.
                               GoodsId = g.Id, GoodsName = g.Name, SKUId = k.Id, SKUName = k.Name, SKUThumb = k.Thumb, Specifications = k.Specifications, Price = k.Price
                           }).ToListAsync();
        // Goods are sorted in memory by position in SkuIds. For example, SkuIds [B, A] lists B
        // before A.
        return ResponseData<GetShopGroupSolitaireResponseDto>.Success(new GetShopGroupSolitaireResponseDto
        {
            Id = s.Id, SiteCode = s.SiteCode, GroupSolitaireType = s.GroupSolitaireType, Title = s.Title, Synopsis = s.Synopsis, Images = s.Images,
            StartTime = s.StartTime, EndTime = s.EndTime, SkuIds = s.SkuIds, IsPublic = s.IsPublic, Status = s.Status,
            Goods = goods.OrderBy(g => s.SkuIds.IndexOf(g.SKUId)).ToList()
        });
    }
}
