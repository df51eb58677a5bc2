using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Domain;

/// <summary>
/// 订单商品评价：已完成订单的每个商品行评价一次
/// </summary>
public class ShopOrderGoodsReview : Entity<Guid>
{
    /// <summary>订单商品行Id</summary>
    public Guid OrderGoodsId { get; set; }

    /// <summary>评价用户Id</summary>
    public Guid UserId { get; set; }

    /// <summary>评论内容</summary>
    public string? Message { get; set; }

    /// <summary>评论图片</summary>
    public List<string> Images { get; set; } = [];

    /// <summary>评论视频</summary>
    public string? Video { get; set; }

    /// <summary>星级1-5</summary>
    public int Star { get; set; }

    /// <summary>是否匿名</summary>
    public bool IsAnonymous { get; set; }

    /// <summary>是否隐藏</summary>
    public bool IsHidden { get; set; }

    /// <summary>显示状态</summary>
    public Status Status { get; set; }

    /// <summary>商家回复内容</summary>
    public string? BusinessReplyMessage { get; set; }

    /// <summary>商家回复时间</summary>
    public DateTime? BusinessReplyTime { get; set; }

    /// <summary>评价时间</summary>
    public DateTime CreationTime { get; set; }

    /// <summary>订单商品行</summary>
    public ShopOrderGoods OrderGoods { get; set; } = null!;
}
