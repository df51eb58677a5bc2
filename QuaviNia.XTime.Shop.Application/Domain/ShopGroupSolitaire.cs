using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 群接龙：团长（登录用户）在站点下发起，选定商品 SKU（价格取 SKU 售价），下单时订单商品行以 GroupSolitaireId 指向它
/// </summary>
public class ShopGroupSolitaire : Entity<Guid>
{
    /// <summary>站点编码</summary>
    public string SiteCode { get; set; } = null!;

    /// <summary>团长（发起人）用户id</summary>
    public Guid UserId { get; set; }

    /// <summary>接龙类型</summary>
    public GroupSolitaireType GroupSolitaireType { get; set; }

    /// <summary>活动标题</summary>
    public string Title { get; set; } = null!;

    /// <summary>概述</summary>
    public string? Synopsis { get; set; }

    /// <summary>相关图片</summary>
    public List<string> Images { get; set; } = [];

    /// <summary>开始时间</summary>
    public DateTime StartTime { get; set; }

    /// <summary>截至时间</summary>
    public DateTime EndTime { get; set; }

    /// <summary>商品SkuId列表</summary>
    public List<Guid> SkuIds { get; set; } = [];

    /// <summary>是否公开</summary>
    public bool IsPublic { get; set; }

    /// <summary>状态：0禁用 1启用（后台切换）</summary>
    public Status Status { get; set; }

    /// <summary>创建时间</summary>
    public DateTime CreationTime { get; set; }
}
