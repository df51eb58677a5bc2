using System;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Distribution.Dto
{
    /// <summary>
    /// The non-generic EntityDto base adds no Id property, so this type has none.
    /// </summary>
    public class DistributionUserCodesDto : EntityDto
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// 推送编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Status枚举  -1删除  0禁用 1正常
        /// </summary>
        public QuaviNia.XTime.Enum.Status Status { get; set; }
    }
}
