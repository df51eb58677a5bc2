using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡分销推广人页面请求Dto
/// </summary>
public class EquityCardDistributionUserPageRequestDto : PagingBase
{
    /// <summary>
    /// 站点Id
    /// </summary>
    [Required]
    public Guid SiteId { get; set; }

    /// <summary>
    /// 分组Id
    /// </summary>
    public Guid? GroupId { get; set; }

    /// <summary>
    /// 层级Id
    /// </summary>
    public Guid? LevelId { get; set; }

    /// <summary>
    /// 搜索关键字(姓名、手机号)
    /// </summary>
    public string Keyword { get; set; } = string.Empty;
}
