using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡分销统计页面请求Dto
/// </summary>
public class EquityCardDistributionStatisticPageRequestDto : PagingBase
{
    /// <summary>
    /// 站点Id
    /// </summary>
    [Required(ErrorMessage = ValidationMessage.FieldRequired)]
    public Guid SiteId { get; set; }

    /// <summary>
    /// 开始日期
    /// </summary>
    public DateTime? StartTime { get; set; }

    /// <summary>
    /// 结束日期
    /// </summary>
    public DateTime? EndTime { get; set; }

    /// <summary>
    /// 搜索关键字(姓名、手机号)
    /// </summary>
    public string Keyword { get; set; } = string.Empty;

    /// <summary>
    /// 分组Id
    /// </summary>
    public Guid? GroupId { get; set; }
}
