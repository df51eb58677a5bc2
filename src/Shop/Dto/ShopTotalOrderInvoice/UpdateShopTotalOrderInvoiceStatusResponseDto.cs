/*
 * Reports the status change as one boolean Result.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto.ShopTotalOrderInvoice;

public class UpdateShopTotalOrderInvoiceStatusResponseDto
{
    public bool Result { get; set; }
}
