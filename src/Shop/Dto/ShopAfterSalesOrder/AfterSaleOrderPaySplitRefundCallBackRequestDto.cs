/*
 * Receives a split-payment refund callback in which every field arrives as a string, including the
 * refund amount and the success time.
 */
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder
{
    public class AfterSaleOrderPaySplitRefundCallBackRequestDto
    {
        [Required]
        public string RefundOrderId { get; set; } // 退款订单ID
        [Required]
        public string RefundTradeId { get; set; } // 退款交易流水号 --如银行流水
        [Required]
        public string RefundMoney { get; set; } // 退款金额
        /// <summary>
        /// By default, Required rejects empty strings as well as null.
        /// </summary>
        [Required]
        public string RefundStatus { get; set; } // 退款状态
        public string RefundSuccTime { get; set; } // 退款成功时间 20100101120000
        public string RefundType { get; set; } // 退款类型
        public string ErrorMsg { get; set; } // 退款异常信息
        public string Remark { get; set; } // 备注
    }
}
