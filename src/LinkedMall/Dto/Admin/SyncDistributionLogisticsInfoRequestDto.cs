/*
 * Signed logistics update for a distribution sub-order, with logistics status, company and mail
 * number all held as strings.
 */
namespace QuaviNia.XTime.Shop.LinkedMall.Dto.Admin
{
    public class SyncDistributionLogisticsInfoRequestDto: Signature
    {
        public string requestId { get; set; }
        public string distributorId { get; set; }
        public string subDistributionOrderId { get; set; }
        public string mainDistributionOrderId { get; set; }
        public string orderStatus { get; set; }
        public string outTradeId { get; set; }
        public string logisticsStatus { get; set; }
        public string mailNo { get; set; }
        public string logisticsCompanyName { get; set; }
        public string companyCode { get; set; }
        /// <summary>
        /// Time held as text, not DateTime, so it must be parsed before comparing.
        /// </summary>
        public string modifiedTime { get; set; }
        public string extInfo { get; set; }
    }
}
