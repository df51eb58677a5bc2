/*
 * Carries a target OrderStatus with no enum check attached here.
 */
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto;

public class UpdateOrderStatusRequestDto
{
    public OrderStatus OrderStatus { get; set; }
}
