/*
 * Reports whether an after-sale status change succeeded, as a boolean Result.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    public class AfterSaleStatusChangeResponseDto
    {
        public bool Result { get; set; }
    }
}
