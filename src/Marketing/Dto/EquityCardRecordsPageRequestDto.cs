using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 微商城权益卡领取记录分页请求实体类
/// </summary>
[Serializable]
public class EquityCardRecordsPageRequestDto : PagingBase
{
    /// <summary>
    /// 关键词(用户ID、姓名、手机号)
    /// </summary>
    public string Keyword { get; set; }

    /// <summary>
    /// 站点编码
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    public string SiteCode { get; set; }
    
    /// <summary>
    /// 来源方式ID,商城订单ID或邀请ID
    /// </summary>
    public Guid? SourceId { get; set; }

    /// <summary>
    /// 开始时间
    /// </summary>
    public DateTime? StartDate { get; set; }

    /// <summary>
    /// 结束时间
    /// </summary>
    public DateTime? EndDate { get; set; }
    
    /// <summary>
    /// 权益卡ID
    /// </summary>
    public Guid? EquityCardId { get; set; }
}
