using System;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Service.Dto.Admin
{
    /// <summary>
    /// One row of the paged activity list. Unlike the request filter, ActivityType is not nullable
    /// here, so every row has a concrete type.
    /// </summary>
    public class GetShopPointsMallActivityPageResponseDto
    {
        /// <summary>
        /// Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 活动名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 释放总量
        /// </summary>
        public int ReleaseTotalCount { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; set; }

        /// <summary>
        /// 活动类型
        /// </summary>
        public ProbabilityGamesType ActivityType { get; set; }
    }
}
