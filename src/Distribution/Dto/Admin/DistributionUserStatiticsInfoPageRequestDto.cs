using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin
{
    /// <summary>
    /// 分销用户统计页请求体
    /// </summary>
    public class DistributionUserStatiticsInfoPageRequestDto
    {
        /// <summary>
        /// 来源站点。
        /// </summary>
        [Required]
        public string SiteCode { get; set; }

        /// <summary>
        /// 邀请分组Id。
        /// </summary>
        public Guid? GroupId { get; set; }

        /// <summary>
        /// 搜索字段。
        /// </summary>
        public string? Keyword { get; set; }

        /// <summary>
        /// 页码数。
        /// </summary>
        public int PageIndex { get; set; } = 1;

        /// <summary>
        /// 每页数量。
        /// </summary>
        public int PageSize { get; set; } = 20;
    }
}
