using System;
using System.Collections.Generic;

using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.LinkedMall
{
    /// <summary>
    /// The dispute is identified by both the main and the sub distribution order id. ReasonTextId
    /// and the two enums carry codes, not text. Message and Images may be null. Unlike
    /// OrderGoodRefundMoneyRequestDto, SkuCount carries no Range attribute here.
    /// </summary>
    public class ApplyRefund4DistributionRequestDto // 分销订单售后请求对象
    {
        /// <summary>
        /// 主分销订单id
        /// </summary>
        public string MainDistributionOrderId { get; set; }

        /// <summary>
        /// 子分销订单id
        /// </summary>
        public string SubDistributionOrderId { get; set; }

        /// <summary>
        /// 售后类型
        /// </summary>
        public AfterSaleType AfterSaleType { get; set; }

        /// <summary>
        /// 售后物流状态
        /// </summary>
        public AfterSaleGoodsStatus AfterSaleGoodsStatus { get; set; }

        /// <summary>
        /// 退款原因
        /// </summary>
        public long ReasonTextId { get; set; }

        /// <summary>
        /// 用户填写的原因详细描述
        /// </summary>
        public string? Message { get; set; }

        /// <summary>
        /// 用户上传的凭证图片url列表
        /// </summary>
        public List<string>? Images { get; set; }

        /// <summary>
        /// 申请退货退款数量
        /// </summary>
        public int SkuCount { get; set; }

        /// <summary>
        /// 售后单价(分银币金额), 该价格可以是维权商品的结算价格或成本价,目前我们这边是成本价.
        /// </summary>
        public decimal CostPrice { get; set; }

        /// <summary>
        /// 售后订单Id
        /// </summary>
        public Guid AfterSaleOrderId { get; set; }
    }
}
