using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 根据订单请求Dto
/// </summary>
public class OrdersPageRequestDto : PagingBase
{
    /// <summary>
    /// 站点Code
    /// </summary>
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    [Required(ErrorMessage = "{0}不能为空。")]
    public string SiteCode { get; set; }

    /// <summary>
    /// 渠道Code
    /// </summary>
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    [Required(ErrorMessage = "{0}不能为空。")]
    public string ChannelCode { get; set; }

    /// <summary>
    /// 配送类型;0快递，1自提
    /// </summary>
    [EnumDataType(typeof(DeliveryType), ErrorMessage = "未知类型")]
    public DeliveryType? DeliveryType { get; set; }

    /// <summary>
    /// 下单时间（起始）
    /// </summary>
    public DateTime? OrderCreateDateStart { get; set; }

    /// <summary>
    /// 下单时间（截止）
    /// </summary>
    public DateTime? OrderCreateDateEnd { get; set; }

    /// <summary>
    /// 状态。-1=已关闭，0=待付款，1=待发货，2=待收货，3=待提货，4=已完成
    /// </summary>
    [EnumDataType(typeof(OrderStatus), ErrorMessage = "未知类型")]
    public OrderStatus? Status { get; set; }

    /// <summary>
    /// 关键字
    /// </summary>
    [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
    public string Keyword { get; set; } = string.Empty;

    /// <summary>
    /// 搜索类型:1=全部,2=订单编号,3=商品名称
    /// </summary>
    [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public int SearchType { get; set; } = 1;

    /// <summary>
    /// 订单类型：0普通订单，1秒杀订单，2拼团订单
    /// </summary>
    [EnumDataType(typeof(OrderType), ErrorMessage = "未知类型")]
    public OrderType? Type { get; set; }

    /// <summary>
    /// 订单类别
    /// </summary>
    [EnumDataType(typeof(OrderCategory), ErrorMessage = "未知类型")]
    [Required(ErrorMessage = "{0}不能为空。")]
    public OrderCategory OrderCategory { get; set; } = OrderCategory.OnlineMall;
}
