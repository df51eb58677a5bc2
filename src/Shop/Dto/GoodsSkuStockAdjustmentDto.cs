/*
 * Pairs a SKU id with a signed stock delta, so 5 adds five units and -3 removes three.
 */
using System;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    public class GoodsSkuStockAdjustmentDto
    {
        /// <summary>
        /// skuId
        /// </summary>
        public Guid SkuId { get; set; }

        /// <summary>
        /// 要改变的库存  +-
        /// </summary>
        public int AdjustmentCount { get; set; }
    }
}
