using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

/// <summary>
/// 总订单分页
/// </summary>
public class TotalOrdersPageRequestDto : PagingBase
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
    /// 关键词（总订单号， 收货人， 收货人手机号， SKU编码）
    /// </summary>
    [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
    public string Keyword { get; set; }

    /// <summary>
    /// 快递方式
    /// </summary>
    [EnumDataType(typeof(DeliveryType), ErrorMessage = "未知类型")]
    public DeliveryType? DeliveryType { get; set; }

    /// <summary>
    /// 订单创建开始时间
    /// </summary>
    public DateTime? OrderCreateDateStart { get; set; }

    /// <summary>
    /// 订单创建结束时间
    /// </summary>
    public DateTime? OrderCreateDateEnd { get; set; }

    /// <summary>
    /// 订单创建时间（最近3个月内的订单，7天内， 14 天内， 30 天内， 91 天内）
    /// </summary>
    public int? OrderCreateDateRange { get; set; }

    /// <summary>
    /// 订单状态
    /// </summary>
    [EnumDataType(typeof(OrderStatus), ErrorMessage = "未知类型")]
    public OrderStatus? Status { get; set; }

    /// <summary>
    /// 订单类型
    /// </summary>
    [EnumDataType(typeof(OrderType), ErrorMessage = "未知类型")]
    public OrderType? Type { get; set; }

    /// <summary>
    /// 订单分类
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [EnumDataType(typeof(OrderCategory), ErrorMessage = "未知类型")]
    public OrderCategory OrderCategory { get; set; } = OrderCategory.Goods;
}
