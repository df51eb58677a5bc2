/*
 * Returns one order id, exposed as TotalOrderId.
 */
using System;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    public class ProbabilityGameOrderResponseDto
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        public Guid TotalOrderId { get; set; }
    }
}
