using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 营销配置：站点、渠道下每种营销类型一份配置
/// </summary>
public class ShopMarketingConfig : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>渠道编码</summary>
    public string ChannelCode { get; set; } = null!;

    /// <summary>营销类型</summary>
    public ShopMarketingType Type { get; set; }

    /// <summary>配置（JSON）</summary>
    public string Config { get; set; } = "{}";

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
}
