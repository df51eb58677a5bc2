/*
 * Returns one invoice amount, which stays zero until it is set.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto.ShopTotalOrderInvoice;

public class ShopTotalOrderInvoiceAmountResponseDto
{
    public decimal InvoiceAmount { get; set; } = default(decimal);
}
