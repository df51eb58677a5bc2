/*
 * Query for a paged bill of capital account changes, optionally filtered by change type and month.
 */
using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.User.Dto
{
    /// <summary>
    /// Pages are set by its own PageIndex and PageSize rather than by PagingBase.
    /// </summary>
    public class UserCapitalAccountsBillPageRequestDto
    {
        /// <summary>
        /// Defaults to 1.
        /// </summary>
        public int PageIndex { get; set; } = 1;

        /// <summary>
        /// Defaults to 10 rows per page.
        /// </summary>
        public int PageSize { get; set; } = 10;

        /// <summary>
        /// 变动类型
        /// </summary>
        [EnumDataType(typeof(CapitalChanngeType), ErrorMessage = "未知类型")]
        public CapitalChanngeType? ChanngeType { get; set; }

        /// <summary>
        /// 需要查询的时间月份
        /// </summary>
        public DateTime? SearchTime { get; set; }
    }
}
