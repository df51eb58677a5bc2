using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.LinkedMall
{
    /// <summary>
    /// Takes the same order ids, after-sale type and goods status as the apply request, plus
    /// SiteCode and ChannelCode. It has no amount, count or reason.
    /// </summary>
    public class InitApplyRefund4DistributionRequestDto // 分销订单售后初始化参数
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
        /// 站点编码
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// 渠道编码
        /// </summary>
        public string ChannelCode { get; set; }
    }
}
