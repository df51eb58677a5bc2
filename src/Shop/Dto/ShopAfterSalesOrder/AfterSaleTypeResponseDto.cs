using System.Collections.Generic;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    public class AfterSaleTypeResponseDto
    {
        /// <summary>
        /// Null until assigned. Each entry pairs an AfterSaleType with its display text.
        /// </summary>
        public List<AfterSaleTypeDto> AfterSaleType { get; set; }

        /// <summary>
        /// 是否礼盒订单商品  true是 false不是
        /// </summary>
        public bool IsLMOrderGoods { get; set; } = false;
    }
    public class AfterSaleTypeDto
    {
        /// <summary>
        /// 售后类型
        /// </summary>
        public AfterSaleType AfterSaleType { get; set; }

        /// <summary>
        /// 售后类型 退款(退货) 退款(未到货)
        /// </summary>
        public string AfterSaleTypeDesc { get; set; }
    }
}
