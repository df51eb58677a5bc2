using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡兑换页面请求Dto
/// </summary>
public class EquityCardExchangePageRequestDto
{
    /// <summary>
    /// 搜索关键字(手机号、用户昵称)
    /// </summary>
    public string Keyword { get; set; } = string.Empty;

    /// <summary>
    /// 页码
    /// </summary>
    public int PageIndex { get; set; } = 1;

    /// <summary>
    /// 每页条数
    /// </summary>
    public int PageSize { get; set; } = 10;

    /// <summary>
    /// 站点编码
    /// </summary>
    [MaxLength(50, ErrorMessage = ValidationMessage.MaxLength)]
    [MinLength(3, ErrorMessage = ValidationMessage.MinLength)]
    [Required(ErrorMessage = ValidationMessage.FieldRequired)]
    public string SiteCode { get; set; }
    
    /// <summary>
    /// 开始日期
    /// </summary>
    public DateTime? StartDate { get; set; }

    /// <summary>
    /// 结束日期
    /// </summary>
    public DateTime? EndDate { get; set; }

    /// <summary>
    /// 状态
    /// </summary>
    public EquityCardExchangeStatus? Status { get; set; }
}
