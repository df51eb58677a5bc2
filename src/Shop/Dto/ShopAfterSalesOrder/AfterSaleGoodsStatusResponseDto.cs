/*
 * Returns an after-sale goods status in two forms: the enum value and a separate description
 * string for display.
 */
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    public class AfterSaleGoodsStatusResponseDto
    {
        /// <summary>
        /// 状态
        /// </summary>
        public AfterSaleGoodsStatus AfterSaleGoodsStatus { get; set; }

        /// <summary>
        /// 状态描述
        /// </summary>
        public string AfterSaleGoodsStatusDesc { get; set; }
    }
}
