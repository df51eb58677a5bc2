using System;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// 当前用户分销员信息
    /// </summary>
    public class DistributionUserInfoResponseDto
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 是否为分销员
        /// </summary>
        public bool IsDistribution { get; set; }

        /// <summary>
        /// 推广编码
        /// </summary>
        public string Code { get; set; }
    }
}
