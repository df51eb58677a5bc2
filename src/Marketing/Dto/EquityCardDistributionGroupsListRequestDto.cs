using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 按条件查询分销商组请求Dto
/// </summary>
public class EquityCardDistributionGroupsListRequestDto
{
    /// <summary>
    /// 站点编码
    /// </summary>
    [Required]
    public string SiteCode { get; set; }
}
