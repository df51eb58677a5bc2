/*
 * Request carrying only the id of one order goods record, marked Required.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    public class AfterSaleTypeRequestDto
    {

        /// <summary>
        /// 订单商品记录Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid OrderGoodsId { get; set; }
    }
}
