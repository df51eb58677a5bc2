using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    /// <summary>
    /// Has the same fields as EquityCardDistributionUserRelationshipDto apart from Id. CreateDate
    /// is the time the binding changed. Layer is a plain int with no range check.
    /// </summary>
    [Serializable]
    public class EquityCardDistributionUserRelationshipCreateDto
    {
        /// <summary>
        /// 站点Id
        /// </summary>
        public Guid SiteId { get; set; }

        /// <summary>
        /// 站点标识
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 邀请人Id
        /// </summary>
        public Guid InviterId { get; set; }

        /// <summary>
        /// 邀请人名称
        /// </summary>
        public string InviterName { get; set; }

        /// <summary>
        /// 层级
        /// </summary>
        public int Layer { get; set; }

        /// <summary>
        /// 是否购买权益卡
        /// </summary>
        public bool IsBuyCard { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public EquityCardDistributionUserRelationshipStatus Status { get; set; }

        /// <summary>
        /// 绑定关系变更时间
        /// </summary>
        public DateTime CreateDate { get; set; }
    }
}
