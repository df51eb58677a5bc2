using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 新增分销商组请求Dto
/// </summary>
public class EquityCardDistributionGroupsCreateRequestDto
{
    /// <summary>
    /// 站点编码
    /// </summary>
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    [Required(ErrorMessage = "{0}不能为空。")]
    public string SiteCode { get; set; }

    /// <summary>
    /// 分销组名
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(200)]
    public string Name { get; set; }

    /// <summary>
    /// 简介
    /// </summary>
    [MaxLength(500)]
    public string Synopsis { get; set; }

    /// <summary>
    /// 编码
    /// </summary>
    [MaxLength(50)]
    [Required(ErrorMessage = "{0}不能为空。")]
    public string Code { get; set; }

    /// <summary>
    /// 排序
    /// </summary>
    public int Sort { get; set; } = 0;

    /// <summary>
    /// 是否启用
    /// </summary>
    [EnumDataType(typeof(Status), ErrorMessage = "未知类型")]
    public Status Status { get; set; } = Status.YES;
}
