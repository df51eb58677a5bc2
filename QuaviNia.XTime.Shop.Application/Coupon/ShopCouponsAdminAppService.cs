/*
 * Admin coupon maintenance for a site, working directly on the ShopCoupons set: each action loads
 * or builds a coupon entity, changes it and saves at once. Lookups by id answer the not-found
 * message with 404, and the detail adds the goods SKUs the coupon is bound to.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Coupon.Dto.Admin;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using static QuaviNia.XTime.Shop.Goods.ShopGoodsMapping;

namespace QuaviNia.XTime.Shop.Coupon;

/// <summary>
/// 优惠券管理：站点下的优惠券（分页、新建、编辑、删除、详情、启用或禁用）
/// </summary>
public class ShopCouponsAdminAppService(ShopDbContext dbContext) : ApplicationService, IShopCouponsAdminAppService
{
    private const string NotFound = "优惠券不存在";

    public async Task<ResponseData<PagedResultDto<GetShopCouponsPageResponseDto>>> GetShopCouponsPageAsync(GetShopCouponsPageRequestDto input)
    {
        // Filters stack: the site always applies, and type and name keyword apply only when given;
        // newest coupons come first.
        var query = dbContext.ShopCoupons.Where(c => c.SiteCode == input.SiteCode);
        if (input.CouponsType is { } type) query = query.Where(c => c.CouponsType == type);
        if (!string.IsNullOrWhiteSpace(input.Keyword)) query = query.Where(c => c.Name.Contains(input.Keyword));

        var page = await query.OrderByDescending(c => c.CreationTime).PageAsync(input);
        return ResponseData<PagedResultDto<GetShopCouponsPageResponseDto>>.Success(
            new PagedResultDto<GetShopCouponsPageResponseDto>(page.TotalCount, page.Items.Select(Copy<GetShopCouponsPageResponseDto>).ToList()));
    }

    public async Task<ResponseData<CreateShopCouponsResponseDto>> CreateShopCouponsAsync(CreateShopCouponsRequestDto input)
    {
        var coupon = new ShopCoupon { Id = Guid.NewGuid(), CreationTime = DateTime.Now };
        // Id and creation time are set first, then the request's same-named values are copied onto
        // the new entity before the save.
        dbContext.ShopCoupons.Add(coupon).CurrentValues.SetValues(input);
        await dbContext.SaveChangesAsync();
        return ResponseData<CreateShopCouponsResponseDto>.Success(new CreateShopCouponsResponseDto { Result = true });
    }

    public async Task<ResponseData<UpdateShopCouponsResponseDto>> UpdateShopCouponsAsync(Guid id, UpdateShopCouponsRequestDto input)
    {
        if (await dbContext.ShopCoupons.FindAsync(id) is not { } coupon) return ResponseData<UpdateShopCouponsResponseDto>.Fail(NotFound, 404);

        // 按同名属性写入（站点、已领取数量、创建时间不变）
        dbContext.Entry(coupon).CurrentValues.SetValues(input);
        await dbContext.SaveChangesAsync();
        return ResponseData<UpdateShopCouponsResponseDto>.Success(new UpdateShopCouponsResponseDto { Result = true });
    }

    public async Task<ResponseData<DeleteShopCouponsResponseDto>> DeleteShopCouponsAsync(Guid id)
    {
        if (await dbContext.ShopCoupons.FindAsync(id) is not { } coupon) return ResponseData<DeleteShopCouponsResponseDto>.Fail(NotFound, 404);

        // Only the coupon row is removed; user coupons already received are not touched here.
        dbContext.ShopCoupons.Remove(coupon);
        await dbContext.SaveChangesAsync();
        return ResponseData<DeleteShopCouponsResponseDto>.Success(new DeleteShopCouponsResponseDto { Result = true });
    }

    public async Task<ResponseData<GetShopCouponsResponseDto>> GetShopCouponsAsync(Guid id)
    {
        if (await dbContext.ShopCoupons.FindAsync(id) is not { } coupon) return ResponseData<GetShopCouponsResponseDto>.Fail(NotFound, 404);

        // The base detail is copied from the coupon, then the goods info is filled in.
        var detail = Copy<GetShopCouponsResponseDto>(coupon);
        var skuIds = coupon.ShopGoodsSkuId ?? [];
        // A coupon with no SKU list yields an empty goods list; SKUs whose goods row is missing
        // drop out of the inner join.
        detail.ShopGoodsInfo = await dbContext.ShopGoodsSkus.Where(s => skuIds.Contains(s.Id))
            .Join(dbContext.ShopGoods, s => s.GoodsId, g => g.Id, (s, g) => new ShopGood
            {
                SkuId = s.Id, GoodsName = g.Name, Specifications = s.Specifications!, Price = s.Price, Stock = s.Stock, Images = s.Thumb!
            })
            .ToListAsync();
        return ResponseData<GetShopCouponsResponseDto>.Success(detail);
    }

    public async Task<ResponseData<UpdateShopCouponsStatusResponseDto>> UpdateShopCouponsStatusAsync(Guid id, UpdateShopCouponsStatusRequestDto input)
    {
        if (await dbContext.ShopCoupons.FindAsync(id) is not { } coupon) return ResponseData<UpdateShopCouponsStatusResponseDto>.Fail(NotFound, 404);

        // Only the status changes; all other fields stay as they are.
        coupon.Status = input.Status;
        await dbContext.SaveChangesAsync();
        return ResponseData<UpdateShopCouponsStatusResponseDto>.Success(new UpdateShopCouponsStatusResponseDto { Result = true });
    }
}
