/*
 * Request keyed by an order goods record together with an after-sale type and a goods shipping
 * status. Both enum fields carry EnumDataType, so a number that is not a defined member of its
 * enum fails validation with the unknown-type message.
 */
using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    public class AfterSalesReasonRequestDto
    {
        /// <summary>
        /// 订单商品记录Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid OrderGoodsId { get; set; }
        /// <summary>
        /// 售后状态
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(AfterSaleType), ErrorMessage = "未知类型")]
        public AfterSaleType AfterSaleType { get; set; }

        /// <summary>
        /// 物流状态
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(AfterSaleGoodsStatus), ErrorMessage = "未知类型")]
        public AfterSaleGoodsStatus AfterSaleGoodsStatus { get; set; }


    }
}
