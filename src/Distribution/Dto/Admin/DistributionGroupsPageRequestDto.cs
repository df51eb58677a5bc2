using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 分销分组分页请求体。
/// </summary>
public class DistributionGroupsPageRequestDto
{
    /// <summary>
    /// 站点代码
    /// </summary>
    [Required]
    public string SiteCode { get; set; }

    /// <summary>
    /// 搜索条件
    /// </summary>
    public string? Keyword { get; set; }

    /// <summary>
    /// 页码数
    /// </summary>
    public int PageIndex { get; set; } = 1;

    /// <summary>
    /// 每页数量
    /// </summary>
    public int PageSize { get; set; } = 20;
}
