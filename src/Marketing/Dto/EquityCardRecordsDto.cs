using System;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Caching;

namespace QuaviNia.XTime.Shop.Marketing.Dto
{
    /// <summary>
    /// Cached under EquityCardRecords and marked Serializable. Config is the parsed object, unlike
    /// the string in the create DTO, and there is no OrderNo in this shape.
    /// </summary>
    [CacheName("EquityCardRecords")]
    [Serializable]
    public class EquityCardRecordsDto : EntityDto<Guid>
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
        /// 权益拥有者 Id
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// 权益拥有者 name
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 权益id
        /// </summary>
        public Guid EquityCardId { get; set; }

        /// <summary>
        /// 权益名
        /// </summary>
        public string EquityCardName { get; set; }

        /// <summary>
        /// 权益有效期开始时间
        /// </summary>
        public DateTime ValidityStartTime { get; set; }

        /// <summary>
        /// 权益有效期结束时间
        /// </summary>
        public DateTime ValidityEndTime { get; set; }

        /// <summary>
        /// 配置信息
        /// </summary>
        public EquityCardConfigDto Config { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 发放时间
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 是否已删除
        /// </summary>
        public bool IsDeleted { get; set; }
    }
}
