/*
 * Carries the target OrderStatus; a value outside the enum's defined members fails validation.
 */
using QuaviNia.XTime.Shop.Enum;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto;

public class UpdateShopOrderStatusRequestDto
{
    [Required(ErrorMessage = "{0}不能为空。")]
    [EnumDataType(typeof(OrderStatus), ErrorMessage = "未知类型")]
    public OrderStatus OrderStatus { get; set; }
}
