using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡页面请求Dto
/// </summary>
[Serializable]
public class EquityCardsPageRequestDto : PagingBase
{
    /// <summary>
    /// 搜索关键字
    /// </summary>
    public string Keyword { get; set; }
    
    /// <summary>
    /// 站点编码
    /// </summary>
    [MaxLength(50, ErrorMessage = ValidationMessage.MaxLength)]
    [MinLength(3, ErrorMessage = ValidationMessage.MinLength)]
    [Required(ErrorMessage = ValidationMessage.FieldRequired)]
    public string SiteCode { get; set; }
    
    /// <summary>
    /// 状态
    /// </summary>
    public Status? Status { get; set; }
}
