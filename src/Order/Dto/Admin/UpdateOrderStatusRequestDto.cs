using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 修改子订单状态请求Dto
/// </summary>
public class UpdateOrderStatusRequestDto
{
    /// <summary>
    /// 订单状态。-1=已关闭，0=待付款，1=待发货，2=待收货，3=待提货，4=已完成
    /// </summary>
    [EnumDataType(typeof(OrderStatus), ErrorMessage = "未知类型")]
    public OrderStatus OrderStatus { get; set; }

    /// <summary>
    /// 物流信息
    /// </summary>
    public List<OrderLogisticsDto> OrderLogistics { get; set; }
}

/// <summary>
/// LogisticsId is nullable, so an entry may carry only LogisticsNo. LogisticsNo has no length or
/// required check here.
/// </summary>
public class OrderLogisticsDto
{
    /// <summary>
    /// 物流Id
    /// </summary>
    public Guid? LogisticsId { get; set; }

    /// <summary>
    /// 物流编号
    /// </summary>
    public string LogisticsNo { get; set; }
}
