/*
 * Carries the request for the after-sale status of one order goods line under a given after-sale
 * type, checked through data annotations.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    /// <summary>
    /// EnumDataType rejects undefined AfterSaleType numbers.
    /// </summary>
    public class AfterSaleGoodsStatusRequestDto
    {
        /// <summary>
        /// 订单GoodsId
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid OrderGoodsId { get; set; }

        /// <summary>
        /// 售后类型
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(AfterSaleType), ErrorMessage = "未知类型")]
        public AfterSaleType AfterSaleType { get; set; }
    }
}
