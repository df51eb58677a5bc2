/*
 * Models a main distribution order with its sub-orders, each carrying item, SKU, status and a list
 * of unit prices.
 */
using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.LinkedMall.Dto.Admin
{
    public class MainDistributionOrderInfo
    {
        public string createDate { get; set; }

        public string logisticsStatus { get; set; }

        public string mainDistributionOrderId { get; set; }

        /// <summary>
        /// Amount is kept as a string, so callers parse it before arithmetic.
        /// </summary>
        public string orderAmount { get; set; }

        public string orderStatus { get; set; }
        public List<SubDistributionOrderInfo> subOrderList { get; set; }
    }
    public class SubDistributionOrderInfo
    {
        public string itemId { get; set; }
        public string itemPic { get; set; }
        /// <summary>
        /// Unit prices recorded for this sub-order; each holds its amount as a string.
        /// </summary>
        public List<ItemPrice> itemPriceList { get; set; }
        public string itemTitle { get; set; }
        /// <summary>
        /// Quantity held as text, like the other numeric fields here.
        /// </summary>
        public string number { get; set; }
        public string orderStatus { get; set; }
        public string skuId { get; set; }
        public string skuName { get; set; }
        public string subDistributionOrderId { get; set; }
        public string logisticsStatus { get; set; }
    }
    public class ItemPrice
    {
        /// <summary>
        /// 交易时的单价，单位元。。例如：20.23
        /// </summary>
        public string fundAmountMoney { get; set; }
    }
}
