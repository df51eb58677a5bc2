using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 微商城权益卡分页请求实体类
/// </summary>
[Serializable]
public class EquityCardsPageRequestDto : PagingBase
{
    /// <summary>
    /// 关键词(名称/编码)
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
    /// 启用/禁用
    /// </summary>
    public Status Status { get; set; }
}
