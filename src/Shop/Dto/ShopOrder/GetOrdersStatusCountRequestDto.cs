using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

/// <summary>
/// 总订单各个状态统计（当前用户）
/// </summary>
public class GetOrdersStatusCountRequestDto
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
    /// 订单分类
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [EnumDataType(typeof(OrderCategory), ErrorMessage = "未知类型")]
    public OrderCategory OrderCategory { get; set; } = OrderCategory.Goods;
}
