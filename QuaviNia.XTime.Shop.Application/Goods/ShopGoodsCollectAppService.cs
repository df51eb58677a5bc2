/*
 * Lets the signed-in user collect SKUs. Adding checks that the SKU exists and is not already
 * collected by that user. Paging joins collects to their SKU and goods. Deleting and checking
 * touch only the user's own rows. Every method first needs CurrentUser.Id and answers 401 without
 * it, and each write is saved at once.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Shop.Dto.ShopGoodsCollect;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Shop;

/// <summary>
/// 商品收藏：登录用户收藏SKU（每个SKU一次）、检查、分页、删除
/// </summary>
public class ShopGoodsCollectAppService(ShopDbContext dbContext) : ApplicationService, IShopGoodsCollectAppService
{
    /// <summary>
    /// Shared message for every 401 answer in this service.
    /// </summary>
    private const string SignIn = "请先登录";

    public async Task<ResponseData<ShopGoodsCollectResponseDto>> ShopGoodsCollectAsync(Guid SkuId)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<ShopGoodsCollectResponseDto>.Fail(SignIn, 401);
        var sku = await dbContext.ShopGoodsSkus.FindAsync(SkuId);
        if (sku == null) return ResponseData<ShopGoodsCollectResponseDto>.Fail("商品SKU不存在", 404);
        // The duplicate check is per user and SKU, so a second collect of the same SKU answers 400
        // without writing anything.
        if (await dbContext.ShopGoodsCollects.AnyAsync(c => c.UserId == userId && c.SkuId == SkuId))
        {
            return ResponseData<ShopGoodsCollectResponseDto>.Fail("已收藏该商品", 400);
        }

        // GoodsId is copied from the SKU so the row also records its goods. The creation time is
        // local DateTime.Now, which the page orders by.
        dbContext.ShopGoodsCollects.Add(new ShopGoodsCollect { Id = Guid.NewGuid(), UserId = userId, GoodsId = sku.GoodsId, SkuId = SkuId, CreationTime = DateTime.Now });
        await dbContext.SaveChangesAsync();
        return ResponseData<ShopGoodsCollectResponseDto>.Success(new ShopGoodsCollectResponseDto { Result = true });
    }

    public async Task<ResponseData<PagedResultDto<ShopGoodsCollectPageResponseDto>>> ShopGoodsCollectPageAsync(ShopGoodsCollectPageRequestDto input)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<PagedResultDto<ShopGoodsCollectPageResponseDto>>.Fail(SignIn, 401);
        // Inner joins drop collects whose SKU or goods row is gone. Only goods of the requested
        // site and channel are listed, with the newest collect first.
        var query = from c in dbContext.ShopGoodsCollects
            join s in dbContext.ShopGoodsSkus on c.SkuId equals s.Id
            join g in dbContext.ShopGoods on s.GoodsId equals g.Id
            where c.UserId == userId && g.SiteCode == input.SiteCode && g.ChannelCode == input.ChannelCode
            orderby c.CreationTime descending
            select new ShopGoodsCollectPageResponseDto
            {
                Id = c.Id, GoodsId = g.Id, GoodsCode = g.Code, GoodsName = g.Name, SkuId = s.Id, SkuCode = s.Code, SkuName = s.Name!,
                SkuPrice = s.Price, SkuThumb = s.Thumb!, Title = s.Title!, Specifications = s.Specifications!, CreateTime = c.CreationTime
            };
        return await query.PagedAsync(input);
    }

    public async Task<ResponseData<DeleteShopGoodsCollectResponseDto>> DeleteShopGoodsCollectAsync(Guid id)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<DeleteShopGoodsCollectResponseDto>.Fail(SignIn, 401);
        // Matching on both id and user means another user's collect id answers 404 instead of
        // being removed.
        var collect = await dbContext.ShopGoodsCollects.FirstOrDefaultAsync(c => c.Id == id && c.UserId == userId);
        if (collect == null) return ResponseData<DeleteShopGoodsCollectResponseDto>.Fail("收藏不存在", 404);
        dbContext.ShopGoodsCollects.Remove(collect);
        await dbContext.SaveChangesAsync();
        return ResponseData<DeleteShopGoodsCollectResponseDto>.Success(new DeleteShopGoodsCollectResponseDto { Result = true });
    }

    public async Task<ResponseData<CheckShopGoodsCollectResponseDto>> CheckShopGoodsCollectAsync(Guid SkuId)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<CheckShopGoodsCollectResponseDto>.Fail(SignIn, 401);
        // The cast to Guid? makes FirstOrDefault give null when the SKU is not collected, so Id is
        // null rather than Guid.Empty.
        var id = await dbContext.ShopGoodsCollects.Where(c => c.UserId == userId && c.SkuId == SkuId).Select(c => (Guid?)c.Id).FirstOrDefaultAsync();
        return ResponseData<CheckShopGoodsCollectResponseDto>.Success(new CheckShopGoodsCollectResponseDto { Id = id });
    }
}
