/*
 * Wraps the after-sale creation input, which is Required and so must not be null, with an optional
 * RealTimeIndependentAccountRefundApplyRequestDto and an optional id of the applying client.
 */
using System;
using System.ComponentModel.DataAnnotations;

using QuaviNia.BaoFu.Payment.Dtos;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    public class ShopCreateAfterSalesOrderRequestDto
    {   
        /// <summary>
        /// 售后请求入参
        /// </summary>
        [Required]
        public CreateShopAfterSalesOrderRequestDto AfterSalesOrderRequestDto { get; set; }

        /// <summary>
        /// 退款请求申请传输对象
        /// </summary>
        public RealTimeIndependentAccountRefundApplyRequestDto? RefundApplyRequest { get; set; }

        /// <summary>
        /// 申请客户端Id
        /// </summary>
        public Guid? ApplicationClientId { get; set; }

    }
}
