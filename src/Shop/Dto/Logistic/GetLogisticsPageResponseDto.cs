using System;

namespace QuaviNia.XTime.Shop.Shop.Dto.Logistic
{
    /// <summary>
    /// Sort is nullable, so an entry may carry no sort value. Snopisys may also be null.
    /// </summary>
    public class GetLogisticsPageResponseDto
    {
        /// <summary>
        /// 物流Id
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// 物流名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 物流编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        public string? Snopisys { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int? Sort { get; set; }
    }
}
