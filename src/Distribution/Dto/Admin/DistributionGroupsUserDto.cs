using System;
using QuaviNia.XTime.Common.Enum;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Entities;
namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 分销分销组用户分页列表响应体
/// </summary>

public class DistributionGroupsUserDto : Entity<Guid>
{
    /// <summary>
    /// 外部用户 Id
    /// </summary>
    public Guid UserId { get; set; }

    /// <summary>
    /// 姓名
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 组Id
    /// </summary>
    public Guid GroupId { get; set; }

    /// <summary>
    /// 组名
    /// </summary>
    public string GroupName { get; set; }

    /// <summary>
    /// 手机号
    /// </summary>
    public string PhoneNumber { get; set; }

    /// <summary>
    /// 邀请人用户姓名。
    /// </summary>
    public string? InviterName { get; set; }

    /// <summary>
    ///  邀请人手机号
    /// </summary>
    public string? InviterPhone { get; set; }

    /// <summary>
    /// 审核状态。
    /// </summary>
    public ReviewStatus ReviewStatus { get; set; }

    /// <summary>
    /// 创建时间。
    /// </summary>
    public DateTime? CreateDate { get; set; }
}
