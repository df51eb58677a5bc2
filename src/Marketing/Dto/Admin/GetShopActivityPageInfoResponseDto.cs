using System;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// Detail of an activity page. It has the same fields as GetShopActivityPageResponseDto plus
    /// the raw Config string, which may be null.
    /// </summary>
    public class GetShopActivityPageInfoResponseDto
    {
        /// <summary>
        /// 主键
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 封面图
        /// </summary>

        public string? Thumb { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        public string Synopsis { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 配置
        /// </summary>
        public string? Config { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public ActivityPageType Type { get; set; }

        public int Sort { get; set; }
    }
}
