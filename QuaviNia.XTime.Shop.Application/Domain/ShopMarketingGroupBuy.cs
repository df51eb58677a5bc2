using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 拼团：团长在拼团活动中为某SKU开团，团员参团（由下单写入，团长本人也是一条团员记录）；成团人数、时限取自活动配置
/// </summary>
public class ShopMarketingGroupBuy : Entity<Guid>
{
    /// <summary>营销Id（拼团活动）</summary>
    public Guid MarketingId { get; set; }

    /// <summary>商品SKU</summary>
    public Guid SkuId { get; set; }

    /// <summary>团长用户Id</summary>
    public Guid GroupUserId { get; set; }

    /// <summary>开团时间</summary>
    public DateTime CreationTime { get; set; }

    /// <summary>团员</summary>
    public List<ShopMarketingGroupBuyMember> Members { get; set; } = [];

    /// <summary>截止时间：开团时间加拼团时限（秒）</summary>
    public DateTime EndTime(ShopMarketingGroupByConfigDto config) => CreationTime.AddSeconds(config.GroupTimeLimit);

    /// <summary>
    /// 拼团状态：人满成功；时限内拼团中；超时未满时，自动成团的算成功，否则失败
    /// </summary>
    public ShopMarketingGroupBuyStatus Status(ShopMarketingGroupByConfigDto config, DateTime now) =>
        Members.Count >= config.GroupNumber ? ShopMarketingGroupBuyStatus.Success
        : now <= EndTime(config) ? ShopMarketingGroupBuyStatus.Grouping
        : config.IsAssembleGroup ? ShopMarketingGroupBuyStatus.Success : ShopMarketingGroupBuyStatus.Failed;
}

/// <summary>
/// 拼团团员
/// </summary>
public class ShopMarketingGroupBuyMember : Entity<Guid>
{
    /// <summary>拼团Id</summary>
    public Guid GroupBuyId { get; set; }

    /// <summary>用户Id</summary>
    public Guid UserId { get; set; }

    /// <summary>参团时间</summary>
    public DateTime CreationTime { get; set; }
}
