using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 分页查询分销商组请求Dto
/// </summary>
public class EquityCardDistributionGroupsPageRequestDto
{
    /// <summary>
    /// 站点编码
    /// </summary>
    [Required]
    public string SiteCode { get; set; }

    /// <summary>
    /// 关键字
    /// </summary>
    public string Keyword { get; set; }

    /// <summary>
    /// 分页第几页
    /// </summary>
    public int PageIndex { get; set; } = 1;

    /// <summary>
    /// 分页显示的数量
    /// </summary>
    public int PageSize { get; set; } = 10;
}
