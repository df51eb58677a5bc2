/*
 * Minimal order reference carrying the order's Guid key and an optional order number.
 */
using System;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    public class ShopOrdersRequestDto
    {

        /// <summary>
        /// 主键
        /// </summary>
        public System.Guid Id { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string? No { get; set; }

    }
}
