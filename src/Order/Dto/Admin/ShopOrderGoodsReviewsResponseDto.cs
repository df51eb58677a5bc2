using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 订单商品评价返回Dto
/// </summary>
public class ShopOrderGoodsReviewsResponseDto
{
    /// <summary>
    /// 订单商品Id
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 订单Id
    /// </summary>
    public Guid OrderId { get; set; }

    /// <summary>
    /// 商品Id
    /// </summary>
    public Guid GoodsId { get; set; }

    /// <summary>
    /// 商品名称
    /// </summary>
    public string GoodsName { get; set; }

    /// <summary>
    /// SKU Id
    /// </summary>
    public Guid SKUId { get; set; }

    /// <summary>
    /// SKU名称
    /// </summary>
    public string SKUName { get; set; }

    /// <summary>
    /// 标题
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// SKU缩略图
    /// </summary>
    public string SKUThumb { get; set; }

    /// <summary>
    /// 规格
    /// </summary>
    public string Specifications { get; set; }

    /// <summary>
    /// 订单商品评价
    /// </summary>
    public ShopOrderGoodsReviewsDto ShopOrderGoodsReviews { get; set; }
}

public class ShopOrderGoodsReviewsDto
{
    /// <summary>
    /// 评价Id
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 买家评价内容
    /// </summary>
    public string UserMessage { get; set; }

    /// <summary>
    /// 晒图
    /// </summary>
    public List<string> Images { get; set; }

    /// <summary>
    /// 视频
    /// </summary>
    public string Video { get; set; }

    /// <summary>
    /// 星级1-5
    /// </summary>
    public int Star { get; set; }

    /// <summary>
    /// 是否匿名（0否1是)
    /// </summary>
    public bool IsAnonymous { get; set; }

    /// <summary>
    /// 是否隐藏（0否1是)
    /// </summary>
    public bool IsHidden { get; set; }

    /// <summary>
    /// 显示状态
    /// </summary>
    public Status Status { get; set; }

    /// <summary>
    /// 用户Id
    /// </summary>
    public Guid UserID { get; set; }

    /// <summary>
    /// 用户名称
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// 头像
    /// </summary>
    public string Avatar { get; set; }

    /// <summary>
    /// 商家回复内容
    /// </summary>
    public string BusinessReplyMessage { get; set; }

    /// <summary>
    /// 回复时间
    /// </summary>
    public DateTime BusinessReplyTime { get; set; }

    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime CreateTime { get; set; }
}
