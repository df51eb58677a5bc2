/*
 * Signed status update for a distribution trade, with a field for a failure reason.
 */
namespace QuaviNia.XTime.Shop.LinkedMall.Dto.Admin
{
    public class SyncDistributionStatusRequestDto : Signature
    {
        public string requestId { get; set; }
        public string distributionTradeId { get; set; }
        public string distributionOutTradeId { get; set; }
        public string distributorId { get; set; }
        public string distributionSupplierId { get; set; }
        public string distributionTradeStatus { get; set; }
        public string failReason { get; set; }
        /// <summary>
        /// Held as one string rather than a typed list, so any structure in it must be parsed by
        /// the reader.
        /// </summary>
        public string subDistributionOrderInfoList { get; set; }
    }
}
