namespace QuaviNia.XTime.Shop.Shop.Dto.ShopMarketing
{
    using System.ComponentModel.DataAnnotations;
    using QuaviNia.XTime.Shop.Enum;

    /// <summary>
    /// 限时促销配置
    /// </summary>
    public class ShopMarketingTimeLimitConfigDto
    {

        /// <summary>
        /// 是否分销购买
        /// </summary>
        public bool IsDistribution { get; set; }
        /// <summary>
        /// 是否单独购买
        /// </summary>
        public bool IsPurChase { get; set; }

        /// <summary>
        /// 限购次数
        /// </summary>
        public int LimitCount { get; set; }

        /// <summary>
        /// 超额购买处理
        /// </summary>
        public TimeLimitExceedBuyType ExceedBuyType { get; set; }
        /// <summary>
        /// 活动生成的订单的取消时间    redis定时任务取消该订单
        /// 秒
        /// </summary>
        public int OrderExpire { get; set; }
    }
}
