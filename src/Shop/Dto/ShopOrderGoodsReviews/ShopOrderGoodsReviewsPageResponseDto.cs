using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrderGoodsReviews;

/// <summary>
/// 已经评价商品分页
/// </summary>
public class ShopOrderGoodsReviewsPageResponseDto
{
    /// <summary>
    /// 评价Id
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 总订单Id
    /// </summary>
    public Guid OrderId { get; set; }

    /// <summary>
    /// 订单SKUId
    /// </summary>
    public Guid OrderGoodsId { get; set; }

    /// <summary>
    /// 商品Id
    /// </summary>
    public Guid GoodsId { get; set; }

    /// <summary>
    /// 商品名称
    /// </summary>
    public string GoodsName { get; set; }

    /// <summary>
    /// SKUId
    /// </summary>
    public Guid SKUId { get; set; }

    /// <summary>
    /// SKU名称
    /// </summary>
    public string SKUName { get; set; }

    /// <summary>
    /// 商品标题
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// 商品主图
    /// </summary>
    public string SKUThumb { get; set; }

    /// <summary>
    /// 规格摘要
    /// </summary>
    public string Specifications { get; set; }

    /// <summary>
    /// 评论内容
    /// </summary>
    public string Message { get; set; }

    /// <summary>
    /// 评论图片
    /// </summary>
    public List<string> Images { get; set; }

    /// <summary>
    /// 评论视频
    /// </summary>
    public string Video { get; set; }

    /// <summary>
    /// 星星
    /// </summary>
    public int Star { get; set; }

    /// <summary>
    /// 是否匿名
    /// </summary>
    public bool IsAnonymous { get; set; }

    /// <summary>
    /// 是否隐藏
    /// </summary>
    public bool IsHidden { get; set; }

    /// <summary>
    /// 状态
    /// </summary>
    public Status Status { get; set; }

    /// <summary>
    /// 商家回复内容
    /// </summary>
    public string BusinessReplyMessage { get; set; }

    /// <summary>
    /// 回复时间
    /// </summary>
    public DateTime? BusinessReplyTime { get; set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime CreateTime { get; set; }
}
