/*
 * Signed order status update carrying both previous and current status for a sub-order and its
 * main order.
 */
namespace QuaviNia.XTime.Shop.LinkedMall.Dto.Admin
{
    public class SyncDistributionOrderInfoRequestDto: Signature
    {
        public string requestId { get; set; }
        public string distributorId { get; set; }
        public string subDistributionOrderId { get; set; }
        public string mainDistributionOrderId { get; set; }
        /// <summary>
        /// The previous status shows the transition, not only the end state.
        /// </summary>
        public string preOrderStatus { get; set; }
        public string orderStatus { get; set; }
        public string mainFlag { get; set; }
        public string detailFlag { get; set; }
        public string amount { get; set; }
        public string modifiedTime { get; set; }
    }
}
