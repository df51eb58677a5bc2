using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 用户分销统计分页请求实体类
/// </summary>
public class EquityCardUserStatisticsInfoPageRequestDto : PagingBase
{
    /// <summary>
    /// 站点编码
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    public string SiteCode { get; set; }

    /// <summary>
    /// 权益卡ID
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public Guid EquityCardId { get; set; }
}
