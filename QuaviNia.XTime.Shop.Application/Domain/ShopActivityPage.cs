using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 活动页（站点、渠道下设计的页面，页面配置原样存放）
/// </summary>
public class ShopActivityPage : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>渠道编码</summary>
    public string ChannelCode { get; set; } = null!;

    /// <summary>名称</summary>
    public string Name { get; set; } = null!;

    /// <summary>封面图</summary>
    public string Thumb { get; set; } = "";

    /// <summary>简介</summary>
    public string Synopsis { get; set; } = "";

    /// <summary>编码</summary>
    public string Code { get; set; } = null!;

    /// <summary>页面配置</summary>
    public string Config { get; set; } = null!;

    /// <summary>排序</summary>
    public int Sort { get; set; }

    /// <summary>状态</summary>
    public Status Status { get; set; }

    /// <summary>类型</summary>
    public ActivityPageType Type { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
}
