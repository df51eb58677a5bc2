/*
 * Reports a refund callback's result, the after-sale order id it concerns, and a user id that may
 * be null.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    public class AfterSaleOrderPaySplitRefundCallBackResponseDto
    {
        public bool Result { get; set; }
        public Guid? UserId { get; set; }

        /// <summary>
        /// 售后订单Id
        /// </summary>
        public Guid AfterSaleOrderId { get; set; }
    }
}
