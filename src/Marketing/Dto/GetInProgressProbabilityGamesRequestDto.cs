using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Marketing.Dto;


/// <summary>
/// 获取进行中的概率游戏
/// </summary>
public class GetInProgressProbabilityGamesRequestDto:PagingBase
{
    /// <summary>
    /// 站点编码
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    public string SiteCode { get; set; }
}
