/*
 * Signed item-change notification whose signature fields come from the Signature base.
 */
namespace QuaviNia.XTime.Shop.LinkedMall.Dto.Admin
{
    public class DistributionItemChangeNotifyRequestDto : Signature
    {
        public string requestId { get; set; }
        /// <summary>
        /// Starts at 0, not null, unless a value is assigned.
        /// </summary>
        public long? itemId { get; set; }=0;
        public string lmItemId { get; set; }
        public string distributorMallId { get; set; }
        public string noticeType { get; set; }
        public string noticeTime { get; set; }                   
        public string extInfo { get; set; }
    }
}
