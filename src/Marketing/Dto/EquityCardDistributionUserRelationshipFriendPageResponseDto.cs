using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    /// <summary>
    /// One row of a distributor's paged friend list. CreateDate is the time the binding changed,
    /// not when the friend registered.
    /// </summary>
    public class EquityCardDistributionUserRelationshipFriendPageResponseDto
    {
        /// <summary>
        /// 朋友会员ID
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// 朋友会员名称
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 朋友会员头像
        /// </summary>
        public string Avatar { get; set; }

        /// <summary>
        /// 是否购买权益卡
        /// </summary>
        public bool IsBuyCard { get; set; }

        /// <summary>
        /// 绑定关系变更状态
        /// </summary>
        public EquityCardDistributionUserRelationshipStatus Status { get; set; }

        /// <summary>
        /// 绑定关系变更时间
        /// </summary>
        public DateTime CreateDate { get; set; }
    }
}
