using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Goods.Public.Dto
{
    /// <summary>
    /// OrderExpire counts minutes, so 30 means the order expires thirty minutes after it is placed.
    /// LimitCount is per person.
    /// </summary>
    public class TimeLimitConfigDto
    {
        /// <summary>
        /// 订单过期时间（分钟）
        /// </summary>
        public int OrderExpire { get; set; }
        /// <summary>
        /// 是否参与分销活动
        /// </summary>
        public bool IsDistribution { get; set; }
        /// <summary>
        /// 是否体验购买
        /// </summary>
        public bool IsPurChase { get; set; }
        /// <summary>
        /// 购买每人限购
        /// </summary>
        public int LimitCount { get; set; }
        /// <summary>
        /// 超额购买处理类型
        /// </summary>
        public TimeLimitExceedBuyType ExceedBuyType { get; set; }
    }
}
