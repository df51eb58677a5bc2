/*
 * Request naming the order, order goods record and SKU, plus a count, for which a refund amount is
 * asked; the count must be at least 1, so a SkuCount of 0 fails the Range check.
 */
using System;
using System.ComponentModel.DataAnnotations;
namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    public class OrderGoodRefundMoneyRequestDto
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid OrderId { get; set; }

        /// <summary>
        /// 订单商品Id
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid OrderGoodsId { get; set; }

        /// <summary>
        /// SKUId
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid SkuId { get; set; }

        /// <summary>
        /// SKU数量
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [Range(1, int.MaxValue)]
        public int SkuCount { get; set; }


    }
}
