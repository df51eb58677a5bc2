using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 积分商城活动商品（一行一个规格）：下单时按 Points 扣积分、按 Money 收款；已兑换份数由活动时间段内已支付的积分商城订单算出
/// </summary>
public class ShopPointsMallActivityGoods : Entity<Guid>
{
    /// <summary>活动Id</summary>
    public Guid ActivityId { get; set; }

    /// <summary>商品Id</summary>
    public Guid GoodsId { get; set; }

    /// <summary>规格Id</summary>
    public Guid SkuId { get; set; }

    /// <summary>释放数量</summary>
    public int ReleaseCount { get; set; }

    /// <summary>价值积分</summary>
    public int Points { get; set; }

    /// <summary>购买金额</summary>
    public decimal Money { get; set; }
}
