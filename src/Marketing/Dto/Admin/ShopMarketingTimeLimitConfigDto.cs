using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// 限时购配置
    /// </summary>
    [Serializable]
    public class ShopMarketingTimeLimitConfigDto
    {
    
        /// <summary>
        /// 购买限制次数（会员一共可以购买的次数，0表示不限制）
        /// </summary>
        public int LimitCount { get; set; }

        /// <summary>
        /// 会员是否可购买 false不可再次购买，true可购买
        /// </summary>
        public bool IsPurChase { get; set; }


        /// <summary>
        /// 超限方式
        /// </summary>
        public TimeLimitExceedBuyType ExceedBuyType { get; set; }

    }
}
