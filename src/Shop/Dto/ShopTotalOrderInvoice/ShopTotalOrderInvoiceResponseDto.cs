/*
 * Carries one boolean Result and no other data.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto.ShopTotalOrderInvoice;

public class ShopTotalOrderInvoiceResponseDto
{
    public bool Result { get; set; }
}
