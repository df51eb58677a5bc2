using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 更新分销分组请求数据传输类
/// </summary>

public class DistributionGroupsUserUpdateDto : EntityDto<Guid>
{
    /// <summary>
    /// 组Id。
    /// </summary>
    [Required]
    public Guid GroupId { get; set; }

    /// <summary>
    /// 邀请人手机号码
    /// </summary>
    public string InviterPhone { get; set; }

    /// <summary>
    /// 审核状态。
    /// </summary>
    [Required]
    public QuaviNia.XTime.Common.Enum.ReviewStatus ReviewStatus { get; set; }
}
