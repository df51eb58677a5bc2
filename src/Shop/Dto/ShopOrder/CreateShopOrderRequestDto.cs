using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;

/// <summary>
/// 创建订单
/// </summary>
public class CreateShopOrderRequestDto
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
    /// 订单类型
    /// </summary>
    [EnumDataType(typeof(OrderType), ErrorMessage = "未知类型")]
    public OrderType Type { get; set; }

    /// <summary>
    /// 订单分类
    /// </summary>
    [EnumDataType(typeof(OrderCategory), ErrorMessage = "未知类型")]
    public OrderCategory Category { get; set; } = OrderCategory.Goods;

    /// <summary>
    /// 订单来源
    /// </summary>
    [EnumDataType(typeof(OrderSource), ErrorMessage = "未知类型")]
    public OrderSource OrderSource { get; set; } = OrderSource.Shop;

    /// <summary>
    /// 快递方式
    /// </summary>
    [EnumDataType(typeof(DeliveryType), ErrorMessage = "未知类型")]
    public DeliveryType DeliveryType { get; set; }

    /// <summary>
    /// 买家留言
    /// </summary>
    [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
    public string Message { get; set; }

    /// <summary>
    /// 收货地址
    /// </summary>
    public Guid UserAddressesId { get; set; }

    /// <summary>
    /// 使用积分数量
    /// </summary>
    [Range(0, int.MaxValue)]
    public int UsedPoints { get; set; }

    /// <summary>
    /// 使用的用户优惠券Id
    /// </summary>
    public Guid CouponsId { get; set; } = Guid.Empty;

    /// <summary>
    /// 附加信息
    /// </summary>
    public List<OrderGoodsAdditionalInformationDto> AdditionalInformation { get; set; }

    /// <summary>
    /// 订单Sku信息（即使一个SKU也需要传递）
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public List<ShopOrderGoodsSkuDto> SkuList { get; set; }
}
