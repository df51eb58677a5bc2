using System;

using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.LinkedMall
{
    /// <summary>
    /// 回寄运单物流
    /// </summary>
    public class SubmitReturnGoodLogistics4DistributionRequestDto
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
        /// 售后ID
        /// </summary>
        public long? DisputeId { get; set; }

        /// <summary>
        /// 物流Id
        /// </summary>
        public Guid LogisticsId { get; set; }

        /// <summary>
        /// 物流编码
        /// </summary>
        public string LogisticsNo { get; set; }

        
    }
}
