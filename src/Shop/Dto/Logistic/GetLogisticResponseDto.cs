/*
 * Response for a shipment tracking query, nested in levels: an envelope with message, success flag
 * and code holds a data object with an order number and a list of shipment infos, each holding a
 * list of trace details.
 */
using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.Shop.Dto.Logistic
{
    public class GetLogisticResponseDto
    {
        /// <summary>
        /// Property names are kept lower-case as they stand; renaming them can break binding for a
        /// serializer that matches names case-sensitively.
        /// </summary>
        public string msg { get; set; }
        public bool success { get; set; }
        public int code { get; set; }
        public LogisticData data { get; set; }
    }
    public class LogisticData
    {
        public string orderNo { get; set; }
        public List <LogisticInfo> info { get; set; }
    }
    public class LogisticInfo
    {
        public string cpCode { get; set; }
        public string theLastTime { get; set; }
        public string mailNo { get; set; }
        public string theLastMessage { get; set; }
        public string cpMobile { get; set; }
        public string logisticsCompanyName { get; set; }
        public string cpUrl { get; set; }
        public string takeTime { get; set; }
        public string logisticsStatusDesc { get; set; }
        public List<LogisticsTraceDetail> logisticsTraceDetailList { get; set; }
        public string logisticsStatus { get; set; }
    }
    public class LogisticsTraceDetail
    {
        public string areaCode { get; set; }
        public string areaName { get; set; }
        public string subLogisticsStatus { get; set; }
        /// <summary>
        /// A numeric timestamp, unlike the DateTime Time of LogisticsTraceInfo, so moving values
        /// between the two types needs an explicit conversion.
        /// </summary>
        public long time { get; set; }
        public string logisticsStatus { get; set; }
        public string desc { get; set; }
    }
}
