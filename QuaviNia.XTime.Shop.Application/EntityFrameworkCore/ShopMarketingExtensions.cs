using Microsoft.EntityFrameworkCore;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

/// <summary>
/// 按营销活动给SKU定价（商城端的活动商品与下单共用）
/// </summary>
public static class ShopMarketingExtensions
{
    /// <summary>
    /// SKU 在营销活动下的单价：活动须存在、进行中（在时间段内且未手动停止）并含该SKU。
    /// 限时折扣、拼团与加价购的换购商品按活动价；满减满折、第N件优惠、加价购的主商品按SKU原价（整单规则由下单另算）。
    /// 不可用时答 (0, 中文提示)
    /// </summary>
    public static async Task<(decimal Price, string? Error)> GetMarketingSkuPriceAsync(this ShopDbContext dbContext, Guid marketingId, Guid skuId)
    {
        var marketing = await dbContext.ShopMarketings.Include(m => m.Goods.Where(g => g.SkuId == skuId)).FirstOrDefaultAsync(m => m.Id == marketingId);
        if (marketing == null) return (0, "营销活动不存在");
        if (marketing.Status(DateTime.Now) != ShopMarketingStatus.InProgress) return (0, "营销活动未在进行中");
        var entry = marketing.Goods.FirstOrDefault();
        var price = await dbContext.ShopGoodsSkus.Where(s => s.Id == skuId).Select(s => (decimal?)s.Price).FirstOrDefaultAsync();
        if (entry == null || price == null) return (0, "该商品不在营销活动中");
        var activityPrice = marketing.Type is ShopMarketingType.TimeLimit or ShopMarketingType.GroupBuy || entry.IsReachStander;
        return (activityPrice ? entry.PresentPrice : price.Value, null);
    }
}
