using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Common.Enum;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 创建分销分组请求体。
/// </summary>
public class DistributionGroupCreateRequestDto
{
    /// <summary>
    /// 站点代码。
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    public string SiteCode { get; set; }

    /// <summary>
    /// 分组名称。
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(200)]
    public string Name { get; set; }

    /// <summary>
    /// 简介。
    /// </summary>
    [MaxLength(500)]
    public string? Synopsis { get; set; }

    /// <summary>
    /// 分组编号。
    /// </summary>
    [MaxLength(50)]
    [Required(ErrorMessage = "{0}不能为空。")]
    public string Code { get; set; }

    /// <summary>
    /// 排序。
    /// </summary>
    public int Sort { get; set; } = 0;

    /// <summary>
    /// 状态信息。
    /// </summary>
    [EnumDataType(typeof(QuaviNia.XTime.Enum.Status), ErrorMessage = "未知类型")]
    public QuaviNia.XTime.Enum.Status Status { get; set; } = QuaviNia.XTime.Enum.Status.Enable;
}
