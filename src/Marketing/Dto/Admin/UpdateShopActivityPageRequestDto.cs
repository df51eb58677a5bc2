/*
 * Update request for an activity page, checked by data annotations whose messages fill {0} with
 * the field name and {1}, {2} with the limits.
 */
using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin
{
    /// <summary>
    /// Name is required up to 200 characters, Code required up to 50 and Config required; Thumb and
    /// Synopsis default to empty strings with caps of 1000 and 500; Sort defaults to 0 and must lie
    /// between 0 and int.MaxValue, so -1 fails; Status and Type must be defined members of their
    /// enums.
    /// </summary>
    public class UpdateShopActivityPageRequestDto
    {
        /// <summary>
        /// 名称
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Name {get;set;}
        /// <summary>
        /// 标识
        /// </summary>
	    [Required(ErrorMessage = "{0}不能为空。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Code { get; set; }
        /// <summary>
        /// 缩略图
        /// </summary>
        [MaxLength(1000, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Thumb { get; set; } = string.Empty;

        /// <summary>
        /// 简介
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Synopsis { get; set; } = string.Empty;

        /// <summary>
        /// 页面配置
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string Config { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
        public int Sort { get; set; } = 0;
        /// <summary>
        /// 状态
        /// </summary>
        [EnumDataType(typeof(Status), ErrorMessage = "未知类型")]
        [Required(ErrorMessage = "{0}不能为空。")]
        public Status Status { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        [EnumDataType(typeof(ActivityPageType), ErrorMessage = "未知类型")]
        [Required(ErrorMessage = "{0}不能为空。")]
        public ActivityPageType Type { get; set; }
    }
}
