using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 用户收藏的商品SKU
/// </summary>
public class ShopGoodsCollect : Entity<Guid>
{
    /// <summary>用户ID</summary>
    public Guid UserId { get; set; }

    /// <summary>商品ID</summary>
    public Guid GoodsId { get; set; }

    /// <summary>SKU ID</summary>
    public Guid SkuId { get; set; }

    /// <summary>收藏时间</summary>
    public DateTime CreationTime { get; set; }
}
