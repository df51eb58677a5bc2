using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 秒杀配置
    /// </summary>
    public class ShopMarketingSeckillConfigDto
    {
        /// <summary>
        /// 订单过期时间，单位：秒（默认1800秒，后端定时拉取，默认半小时未支付设置订单为超时关闭）
        /// </summary>
        public int OrderExpire { get; set; }

        /// <summary>
        /// 会员是否可购买 false不可再次购买，true可购买
        /// </summary>
        public bool IsPurChase { get; set; }

        /// <summary>
        /// 购买限制次数（会员可参加秒杀的总次数，0表示不限制）
        /// </summary>
        public int LimitCount { get; set; }

        /// <summary>
        /// 超限方式
        /// </summary>
        public TimeLimitExceedBuyType ExceedBuyType { get; set; }


    }
}
