/*
 * Filters for a paged admin supplier list, derived from PagingBase, with a required SiteCode of 3
 * to 50 characters.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Common.Dto.Request;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Supplier.Dto.Admin
{
    /// <summary>
    /// Keyword may be null and is capped at 100 characters. A null SupplierType passes
    /// EnumDataType, which checks only values that are set.
    /// </summary>
    public class GetSupplierPageRequestDto : PagingBase
    {
        /// <summary>
        /// 站点code
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; } = null!;

        /// <summary>
        /// 关键词
        /// </summary>
        [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
        public string? Keyword { get; set; }

        /// <summary>
        /// 供应商类型
        /// </summary>
        [EnumDataType(typeof(SupplierType), ErrorMessage = "未知类型")]
        public SupplierType? SupplierType { get; set; }
    }
}
