/*
 * Outcome of the update reduced to one boolean Result.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto.ShopTotalOrderInvoice;

public class UpdateShopTotalOrderInvoiceResponseDto
{
    public bool Result { get; set; }
}
