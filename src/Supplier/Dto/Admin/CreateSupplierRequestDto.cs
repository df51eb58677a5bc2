/*
 * Carries the fields an admin submits to create a supplier, each guarded by DataAnnotations
 * attributes that a validator checks. Strings are checked for presence and length, the two enum
 * members are checked against their defined values, and Sort must not be negative. In the
 * messages, {0} is filled with the member name and {1} or {2} with the limits.
 */
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Common.Dto;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Supplier.Dto.Admin
{
    /// <summary>
    /// Length limits are inclusive: a SiteCode or Code of 3 to 50 characters passes, "ab" fails
    /// MinLength and 51 characters fail MaxLength. Required cannot reject ProvinceId, CityId,
    /// CountyId, SupplierType or Status, because value types are never null and a missing value is
    /// simply 0. EnumDataType still rejects a number that names no member of SupplierType or
    /// Status. Null Synopsis and UserEmail pass, since MaxLength only measures non-null strings.
    /// Sort starts at 0 and fails only below 0, and Status starts as Use.
    /// </summary>
    public class CreateSupplierRequestDto
    {
        /// <summary>
        /// 站点code
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string SiteCode { get; set; } = null!;

        /// <summary>
        /// 供应商名称
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Name { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string? Synopsis { get; set; }

        /// <summary>
        /// 供应商Code
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        public string Code { get; set; } = null!;

        /// <summary>
        /// 地区 --省
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public int ProvinceId { get; set; }

        /// <summary>
        /// 地区 --市
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public int CityId { get; set; }

        /// <summary>
        /// 地区 --区/县
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public int CountyId { get; set; }

        /// <summary>
        /// 地区 --详细地址
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Address { get; set; }

        /// <summary>
        /// 负责人
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
        public string UserName { get; set; }
        /// <summary>
        /// 负责人手机号
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
        public string UserMobile { get; set; }
        /// <summary>
        /// 负责人邮箱
        /// </summary>
        [MaxLength(100, ErrorMessage = "{0}长度不能超过{1}。")]
        public string? UserEmail { get; set; }
        /// <summary>
        /// 类型（供应商类型）
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(SupplierType), ErrorMessage = "未知类型")]
        public SupplierType SupplierType { get; set; }

        /// <summary>
        /// 排序（数字越小栏位越靠前）
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int Sort { get; set; } = 0;

        /// <summary>
        /// 状态
        /// 0：禁用 1：启用
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [EnumDataType(typeof(QuaviNia.XTime.Enum.Status), ErrorMessage = "未知类型")]
        public QuaviNia.XTime.Enum.Status Status { get; set; } = QuaviNia.XTime.Enum.Status.Use;
    }
}
