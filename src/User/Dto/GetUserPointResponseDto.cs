using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.User.Dto
{
    /// <summary>
    /// One point change. AddPoints is the change, and OldPoints and NewPoints are the totals before
    /// and after it. For example, 120 and -20 give 100. EndTime is when these points expire.
    /// </summary>
    public class GetUserPointResponseDto
    {
        /// <summary>
        /// Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 会员
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// 积分变化
        /// </summary>
        public int AddPoints { get; set; }

        /// <summary>
        /// 变化前积分
        /// </summary>
        public int OldPoints { get; set; }

        /// <summary>
        /// 变化后积分
        /// </summary>
        public int NewPoints { get; set; }

        /// <summary>
        /// 摘要
        /// </summary>
        public string Synopsis { get; set; }

        /// <summary>
        /// 积分来源
        /// </summary>
        public PointSource Source { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 过期时间
        /// </summary>
        public DateTime EndTime { get; set; }
    }
}
