using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrderGoodsReviews;

/// <summary>
/// 修改评论
/// </summary>
public class ChangeShopOrderGoodsReviewsRequestDto
{
    /// <summary>
    /// 是否匿名
    /// </summary>
    public bool? IsAnonymous { get; set; }
    
    /// <summary>
    /// 是否隐藏
    /// </summary>
    public bool? IsHidden { get; set; }
    
    /// <summary>
    /// 状态
    /// </summary>
    [EnumDataType(typeof(Status), ErrorMessage = "未知类型")]
    public Status? Status { get; set; }
}
