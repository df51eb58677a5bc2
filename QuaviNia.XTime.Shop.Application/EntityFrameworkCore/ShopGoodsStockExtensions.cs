using Microsoft.EntityFrameworkCore;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

/// <summary>
/// 商品库存：各处增减 SKU 库存都经此处
/// </summary>
public static class ShopGoodsStockExtensions
{
    /// <summary>
    /// 按 SKU 增减库存（数量为负即扣减）；有 SKU 不存在（或不属于 goodsId）时答 404，有 SKU 扣减后小于 0 时答 400，均不改动任何库存；
    /// 成功返回 null。调用方负责 SaveChangesAsync
    /// </summary>
    public static async Task<ResponseData<T>?> ChangeSkuStockAsync<T>(this ShopDbContext dbContext, IEnumerable<(Guid SkuId, int Count)> changes, Guid? goodsId = null)
    {
        var list = changes.ToList();
        var ids = list.Select(c => c.SkuId).Distinct().ToList();
        var skus = await dbContext.ShopGoodsSkus.Where(s => ids.Contains(s.Id) && (goodsId == null || s.GoodsId == goodsId)).ToDictionaryAsync(s => s.Id);
        if (skus.Count < ids.Count) return ResponseData<T>.Fail("商品SKU不存在", 404);
        if (list.GroupBy(c => c.SkuId).Any(g => skus[g.Key].Stock + g.Sum(c => c.Count) < 0)) return ResponseData<T>.Fail("库存不足，调整后库存不能小于0", 400);
        foreach (var (skuId, count) in list) skus[skuId].Stock += count;
        return null;
    }
}
