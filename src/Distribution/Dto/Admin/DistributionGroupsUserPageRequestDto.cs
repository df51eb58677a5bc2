using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Common.Enum;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 分销分组用户分页请求体。
/// </summary>
public class DistributionGroupsUserPageRequestDto
{
    /// <summary>
    /// 来源站点。
    /// </summary>
    [Required]
    public string SiteCode { get; set; }

    /// <summary>
    /// 邀请分组Id。
    /// </summary>
    public Guid? GroupId { get; set; }

    /// <summary>
    /// 邀请时间。
    /// </summary>
    public DateTime? InviteDate { get; set; }

    /// <summary>
    /// 审核状态。
    /// </summary>
    public ReviewStatus? ReviewStatus { get; set; }

    /// <summary>
    /// 搜索字段。
    /// </summary>
    public string? Keyword { get; set; }

    /// <summary>
    /// 页码数。
    /// </summary>
    public int PageIndex { get; set; } = 1;

    /// <summary>
    /// 每页数量。
    /// </summary>
    public int PageSize { get; set; } = 20;
}
