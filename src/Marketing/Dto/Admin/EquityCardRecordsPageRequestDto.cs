using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡记录页面请求Dto
/// </summary>
[Serializable]
public class EquityCardRecordsPageRequestDto : PagingBase
{
    /// <summary>
    /// 搜索关键字（姓名/微信昵称/好友昵称）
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
    /// 来源UserId
    /// </summary>
    public Guid? SourceId { get; set; }

    /// <summary>
    /// 开始日期
    /// </summary>
    public DateTime? StartDate { get; set; }

    /// <summary>
    /// 结束日期
    /// </summary>
    public DateTime? EndDate { get; set; }
    
    /// <summary>
    /// 权益卡Id
    /// </summary>
    public Guid? EquityCardId { get; set; }
}
