using System;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    /// <summary>
    /// 分销会员与等级实体类
    /// </summary>
    public class EquityCardDistributionUserLevelsDto : EntityDto<Guid>
    {
        /// <summary>
        /// 租户ID
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 站点ID
        /// </summary>
        public Guid SiteId { get; set; }

        /// <summary>
        /// 站点标识
        /// </summary>
        public string SiteCode { get; set; }

        /// <summary>
        /// 分销用户Id
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// 分销等级 Id
        /// </summary>
        public Guid DistributionLevelId { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate { get; set; }
    }
}
