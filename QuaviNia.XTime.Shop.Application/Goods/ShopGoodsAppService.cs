/*
 * Workbench goods service built on the shared ShopGoodsMapping helpers. The goods detail is copied
 * into the workbench DTO, and the introduction text is read directly. Per-SKU stock changes are
 * saved only when ChangeSkuStockAsync reports no failure.
 */
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Goods;
using QuaviNia.XTime.Shop.Shop.Dto;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Shop;

/// <summary>
/// 商城工作台的商品服务：商品详情、图文介绍、按SKU增减库存
/// </summary>
public class ShopGoodsAppService(ShopDbContext dbContext) : ApplicationService, IShopGoodsAppService
{
    public async Task<ResponseData<GoodsDetailDto>> GetAppGoodsFunctionAsync(Guid goodsId) =>
        ShopGoodsMapping.Found(await dbContext.FindGoodsAsync(goodsId), g => ShopGoodsMapping.Copy<GoodsDetailDto>(g.ToDetail()));

    public Task<ResponseData<string>> GetAppGoodsIntroduceFunctionAsync(Guid goodsId) => dbContext.GetGoodsIntroduceAsync(goodsId);

    public async Task<ResponseData<GoodsCreateUpdateResponseDto>> StockAdjustmentAsync(GoodsStockAdjustmentRequestDto input)
    {
        // A null adjustment list becomes empty, and each adjustment is passed on as a (SkuId,
        // count) pair.
        var failed = await dbContext.ChangeSkuStockAsync<GoodsCreateUpdateResponseDto>(
            (input.SkuStockAdjustments ?? []).Select(a => (a.SkuId, a.AdjustmentCount)));
        // A non-null result is returned as it is, and SaveChangesAsync is skipped, so none of the
        // stock changes are stored.
        if (failed != null) return failed;
        await dbContext.SaveChangesAsync();
        return ResponseData<GoodsCreateUpdateResponseDto>.Success(new GoodsCreateUpdateResponseDto { Result = true });
    }
}
