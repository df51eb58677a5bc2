using System;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 修改授权状态数据传输类
/// </summary>

public class DistributionGroupsUserUpdateStatusDto: EntityDto<Guid>
{
    /// <summary>
    /// 状态
    /// </summary>
    public QuaviNia.XTime.Enum.Status Status { get; set; }
}
