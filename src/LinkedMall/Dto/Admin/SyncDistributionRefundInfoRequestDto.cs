/*
 * Signed refund update for a distribution sub-order, carrying dispute and payment ids, fee
 * amounts, return count and refusal details.
 */
namespace QuaviNia.XTime.Shop.LinkedMall.Dto.Admin
{
    public class SyncDistributionRefundInfoRequestDto: Signature
    {
        public string requestId { get; set; }
        public string distributorId { get; set; }
        public string subDistributionOrderId { get; set; }
        public string mainDistributionOrderId { get; set; }
        public string disputeId { get; set; }
        public string payOrderId { get; set; }
        public string gmtCreate { get; set; }
        /// <summary>
        /// Fees are strings; refundFee beside previousRefundFee shows how the refund amount
        /// changed.
        /// </summary>
        public string refundFee { get; set; }
        public string previousRefundFee { get; set; }
        public string goodsFee { get; set; }
        public string postFee { get; set; }
        public string returnGoodsCount { get; set; }
        public string messageType { get; set; }
        /// <summary>
        /// Reason fields hold ids or free text, each left null unless sent.
        /// </summary>
        public string applyReasonId { get; set; }
        public string refuseReasonId { get; set; }
        public string refuseReasonText { get; set; }
        public string returnGoodsLogistics { get; set; }
        public string bizClaimType { get; set; }
        public string extInfo { get; set; }
    }
}
