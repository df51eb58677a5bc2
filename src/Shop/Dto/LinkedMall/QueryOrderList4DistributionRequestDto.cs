/*
 * Paging request for distribution orders that adds optional filters on order status and logistics
 * status, a list of distribution order ids and a payment trade id to the paging fields inherited
 * from PagingBase.
 */
using System.Collections.Generic;

using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.LinkedMall
{
    public class QueryOrderList4DistributionRequestDto : PagingBase
    {
        /// <summary>
        /// 按照订单状态筛选
        /// </summary>
        public LinkedMallOrderStatus? OrderStatus { get; set; }

        /// <summary>
        /// 按照物流单状态筛选
        /// </summary>
        public LogisticsStatus? LogisticsStatus { get; set; }

        /// <summary>
        /// 分销单id的集合,一次不能超过20个，如果不填，返回除了20个最新的订单
        /// </summary>
        public List<string>? OrderList { get; set; }

        /// <summary>
        /// 打款运单Id
        /// </summary>
        public string? DistributionTradeId { get; set; }
    }
}
