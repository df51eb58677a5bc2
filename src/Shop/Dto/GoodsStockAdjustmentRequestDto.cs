/*
 * Batches several per-SKU stock adjustments into one request.
 */
using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    public class GoodsStockAdjustmentRequestDto
    {
        public List<GoodsSkuStockAdjustmentDto> SkuStockAdjustments { get; set; }
    }
}
