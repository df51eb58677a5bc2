/*
 * Holds a distribution payment trade id together with the main distribution order id it belongs
 * to.
 */
namespace QuaviNia.XTime.Shop.Shop.Dto.LinkedMall
{
    public class ConfirmDisburse4Distribution
    {
        /// <summary>
        /// 打款运单Id
        /// </summary>
        public string distributionTradeId { get; set; }

        /// <summary>
        /// 打款运单主订单Id
        /// </summary>
        public string mainDistributionOrderId { get; set; }
    }
}
