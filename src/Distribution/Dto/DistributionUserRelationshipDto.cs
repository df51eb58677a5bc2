using System;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Distribution.Dto
{
    /// <summary>
    /// InviterId is nullable, so a relationship can exist without an inviter; code reading it must
    /// handle null before using it.
    /// </summary>
    [Serializable]
    public class DistributionUserRelationshipDto : EntityDto<Guid>
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 邀请人Id
        /// </summary>
        public Guid? InviterId { get; set; }

        /// <summary>
        /// 邀请人名
        /// </summary>
        public string InviterName { get; set; }

        /// <summary>
        /// 所处层级
        /// </summary>
        public int Layer { get; set; }
    }
}
