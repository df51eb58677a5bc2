namespace QuaviNia.XTime.Shop.Shop.Dto.LinkedMall
{
    /// <summary>
    /// DisputeId is nullable, so a request can name the orders without a dispute id.
    /// </summary>
    public class CancelRefund4DistributionRequestDto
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
    }
}
