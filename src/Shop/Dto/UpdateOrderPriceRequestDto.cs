/*
 * Carries one new amount to pay, with no range check here.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto;

public class UpdateOrderPriceRequestDto
{
    public decimal TotalPayMoney { get; set; }
}
