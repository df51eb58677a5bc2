using System;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    /// <summary>
    /// Each row pairs a distributor with a card buyer. Commission, invitation bonus and level bonus
    /// are reported as separate amounts, and no total is computed here.
    /// </summary>
    public class EquityCardDistributionStatisticPageResponseDto
    {
        public DateTime Date { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string DistributionUserName { get; set; }

        /// <summary>
        /// 会员手机号
        /// </summary>
        public string DistributionUserPhoneNum { get; set; }

        /// <summary>
        /// 购买权益会员名称
        /// </summary>
        public string BuyCardUserName { get; set; }

        /// <summary>
        /// 购买权益会员手机号
        /// </summary>
        public string BuyCardUserPhoneNum { get; set; }

        /// <summary>
        /// 会员分销商返现佣金
        /// </summary>
        public decimal Commission { get; set; }

        /// <summary>
        /// 邀请奖励
        /// </summary>
        public decimal InvitedBonus { get; set; }

        /// <summary>
        /// 升级奖励
        /// </summary>
        public decimal LevelBonus { get; set; }

        /// <summary>
        /// 分组名称
        /// </summary>
        public string GroupName { get; set; }
    }
}
