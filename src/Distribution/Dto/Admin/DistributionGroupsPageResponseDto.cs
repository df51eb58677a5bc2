using System;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 分销分组分页响应体。
/// </summary>
public class DistributionGroupsPageResponseDto
{
    /// <summary>
    /// 分组Id。
    /// </summary>
    public Guid GroupId { get; set; }

    /// <summary>
    /// 分组名称。
    /// </summary>
    public string Name { get; set; }
}
