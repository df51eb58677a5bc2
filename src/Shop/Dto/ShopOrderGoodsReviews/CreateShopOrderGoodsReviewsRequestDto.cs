using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrderGoodsReviews;

/// <summary>
/// 创建评论
/// </summary>
public class CreateShopOrderGoodsReviewsRequestDto
{
    /// <summary>
    /// 站点标识
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    public string SiteCode { get; set; }
    /// <summary>
    /// 频道标识
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    public string ChannelCode { get; set; }
    /// <summary>
    /// 订单Id
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public Guid OrderId { get; set; }

    /// <summary>
    /// 订单SKUId
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public Guid OrderGoodsId { get; set; }

    /// <summary>
    /// 评论内容
    /// </summary>
    [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
    public string Message { get; set; }

    /// <summary>
    /// 评论图片
    /// </summary>
    public List<string> Images { get; set; }

    /// <summary>
    /// 评论视频
    /// </summary>
    [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
    public string Video { get; set; }

    /// <summary>
    /// 星星
    /// </summary>
    [Range(1,5,ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public int Star { get; set; } = 5;

    /// <summary>
    /// 是否隐藏
    /// </summary>
    public bool IsHidden { get; set; } = false;

    /// <summary>
    /// 是否匿名
    /// </summary>
    public bool IsAnonymous { get; set; } = true;
}
