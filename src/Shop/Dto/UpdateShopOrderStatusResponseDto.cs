/*
 * Reports the order status update as one boolean Result.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto;

public class UpdateShopOrderStatusResponseDto
{
    public bool Result { get; set; }
}
