using System;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 分销分组用户修改审核状态传输类。
/// </summary>
public class DistributionGroupsUserUpdateReviewStatusDto:Entity<Guid>
{
    /// <summary>
    /// 审核状态。
    /// </summary>
    public QuaviNia.XTime.Common.Enum.ReviewStatus ReviewStatus { get; set; }
}
