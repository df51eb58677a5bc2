using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order.Dto.Admin;

/// <summary>
/// 子订单售后状态修改请求Dto
/// </summary>
public class OrderAfterSaleStatusChangeRequestDto
{
    /// <summary>
    /// 子订单售后状态枚举
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [EnumDataType(typeof(OrderAfterSaleStatus), ErrorMessage = "未知类型")]
    public OrderAfterSaleStatus OrderAfterSaleStatus { get; set; }

    /// <summary>
    /// 留言
    /// </summary>
    [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
    public string Message { get; set; }
}
