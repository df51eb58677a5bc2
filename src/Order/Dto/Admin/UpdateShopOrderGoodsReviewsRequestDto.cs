using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 修改订单商品评价请求Dto
/// </summary>
public class UpdateShopOrderGoodsReviewsRequestDto
{
    /// <summary>
    /// 显示状态
    /// </summary>
    [EnumDataType(typeof(Status), ErrorMessage = "未知类型")]
    public Status? Status { get; set; }

    /// <summary>
    /// 商家回复内容
    /// </summary>
    [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
    public string BusinessReplyMessage { get; set; }
}
