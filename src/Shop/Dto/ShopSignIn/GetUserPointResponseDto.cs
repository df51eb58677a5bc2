using System;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto.ShopSignIn
{
    /// <summary>
    /// One points change record, holding the balance before and after the change as signed ints.
    /// </summary>
    public class GetUserPointResponseDto
    {
        /// <summary>
        /// 编码
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// 用户id
        /// </summary>
        public Guid UserId { get; set; }
        /// <summary>
        /// 更改积分
        /// </summary>
        public int AddPoints { get; set; }
        /// <summary>
        /// 原积分
        /// </summary>
        public int OldPoints { get; set; }
        /// <summary>
        /// 现积分
        /// </summary>
        public int NewPoints { get; set; }
        /// <summary>
        /// Free text with no length limit in this DTO.
        /// </summary>
        public string Synopsis { get; set; }
        /// <summary>
        /// 来源
        /// </summary>
        public PointSource Source { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }

    }
}
