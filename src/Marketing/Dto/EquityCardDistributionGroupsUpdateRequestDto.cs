using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 修改分销商组请求Dto
/// </summary>
public class EquityCardDistributionGroupsUpdateRequestDto
{
    /// <summary>
    /// 分销组名
    /// </summary>
    public string Name { get; set; }
}
