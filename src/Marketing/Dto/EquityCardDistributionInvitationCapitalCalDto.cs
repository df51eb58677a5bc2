namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    /// <summary>
    /// 权益卡邀请会员返佣 - 请求参数
    /// </summary>
    public class EquityCardDistributionInvitationCapitalCalDto
    {
        /// <summary>
        /// 佣金
        /// </summary>
        public decimal Commission { get; set; } = 0;

        /// <summary>
        /// 邀请奖励
        /// </summary>
        public decimal InvitationReward { get; set; } = 0;

        /// <summary>
        /// 升级奖励
        /// </summary>
        public decimal LevelReward { get; set; } = 0;
        
    }
}
