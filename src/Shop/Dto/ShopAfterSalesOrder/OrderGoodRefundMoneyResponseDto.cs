/*
 * Returns a refund amount, which stays 0 unless the handler sets it.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    public class OrderGoodRefundMoneyResponseDto
    {
        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal RefundMoney { get; set; } = 0;


    }
}
