/*
 * Response body holding one boolean Result and no other data.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto;

public class ShopCouponsReceiveResponseDto
{
    public bool Result { get; set; }
}
