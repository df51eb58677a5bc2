using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 获取团队佣金等级配置分页列表请求数据传输类
/// </summary>
public class GetDistributionLevelPageRequestDto : PagingBase
{
    /// <summary>
    /// 站点代码。
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public string SiteCode { get; set; }

    /// <summary>
    /// 搜索条件
    /// </summary>
    public string? Keyword { get; set; }
}
