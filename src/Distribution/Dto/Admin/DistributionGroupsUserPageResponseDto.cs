using System;
using QuaviNia.XTime.Common.Enum;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 分销分组用户分页响应体。
/// </summary>
public class DistributionGroupsUserPageResponseDto
{
    /// <summary>
    /// 分组用户Id。
    /// </summary>
    public Guid GroupUserId { get; set; }

    /// <summary>
    /// 用户Id。
    /// </summary>
    public Guid UserId { get; set; }

    /// <summary>
    /// 邀请人姓名。
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// 姓名。
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 分组。
    /// </summary>
    public string GroupName { get; set; }

    /// <summary>
    /// 手机号。
    /// </summary>
    public string PhoneNumber { get; set; }

    /// <summary>
    /// 邀请人姓名。
    /// </summary>
    public string? InviteName { get; set; }

    /// <summary>
    /// 创建时间。
    /// </summary>
    public DateTime? CreateDate { get; set; }

    /// <summary>
    /// 审核状态。
    /// </summary>
    public ReviewStatus ReviewStatus { get; set; }

    /// <summary>
    /// 状态。
    /// </summary>
    public QuaviNia.XTime.Enum.Status Status { get; set; }
}
