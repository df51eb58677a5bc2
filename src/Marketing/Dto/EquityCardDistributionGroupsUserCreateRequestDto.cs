using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 新增分销商组用户请求Dto
/// </summary>
public class EquityCardDistributionGroupsUserCreateRequestDto
{
    /// <summary>
    /// 站点编码
    /// </summary>
    [Required]
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    public string SiteCode { get; set; }

    /// <summary>
    /// 分销用户Ids
    /// </summary>
    [Required]
    public List<Guid> UserIds { get; set; }
    /// <summary>
    /// 分销商组Id
    /// </summary>
    [Required]
    public Guid GroupId { get; set; }
}
