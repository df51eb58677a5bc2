using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 根据条件查询用户订单请求Dto
/// </summary>
public class UserOrdersPageRequestDto
{
    /// <summary>
    /// 站点Code
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public string SiteCode { get; set; }

    /// <summary>
    /// 用户Id
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public Guid? UserId { get; set; }

    /// <summary>
    /// 配送类型;0快递，1自提
    /// </summary>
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
    /// 订单时间年限范围（返回这段时间的所有订单）（优先级高于下单时间）
    /// </summary>
    public int? OrderCreateDateRange { get; set; }

    /// <summary>
    /// 状态。-1=已关闭，0=待付款，1=待发货，2=待收货，3=待提货，4=已完成
    /// </summary>
    public OrderStatus? Status { get; set; }

    /// <summary>
    /// 关键字
    /// </summary>
    public string Keyword { get; set; } = string.Empty;

    /// <summary>
    /// 搜索类型:1=全部,2=订单编号,3=商品名称
    /// </summary>
    public int SearchType { get; set; } = 1;

    /// <summary>
    /// 订单类型
    /// </summary>
    public GoodsType? Type { get; set; }

    /// <summary>
    /// 分页第几页
    /// </summary>
    public int PageIndex { get; set; } = 1;

    /// <summary>
    /// 分页显示的数量
    /// </summary>
    public int PageSize { get; set; } = 10;
}
