/*
 * Holds a list of SKU ids that starts empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    [Serializable]
    public class ShopOrderSignGenerateRequestDto
    {
        public List<Guid> SkuIds { get; set; } = new List<Guid>();
    }
}
