using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Distribution.Dto.Admin;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡分销层级创建请求Dto
/// </summary>
[Serializable]
public class EquityCardsDistributionLevelCreateRequestDto
{
    /// <summary>
    /// 站点编码
    /// </summary>
    [MaxLength(50, ErrorMessage = ValidationMessage.MaxLength)]
    [MinLength(3, ErrorMessage = ValidationMessage.MinLength)]
    [Required(ErrorMessage = ValidationMessage.FieldRequired)]
    public string SiteCode { get; set; }
    
    /// <summary>
    /// 名称
    /// </summary>
    [MaxLength(200, ErrorMessage = ValidationMessage.MaxLength)]
    [Required(ErrorMessage = ValidationMessage.FieldRequired)]
    public string Name { get; set; }
    
    /// <summary>
    /// 简介
    /// </summary>
    [MaxLength(500)]
    public string? Synopsis { get; set; }
    
    /// <summary>
    /// 是否是默认等级
    /// </summary>
    public bool IsDefault { get; set; }
    
    /// <summary>
    /// 图片
    /// </summary>
    [MaxLength(500)]
    public string? ICO { get; set; }
    
    /// <summary>
    /// 卡片背景色
    /// </summary>
    public string? CardBackGroundColor { get; set; }
    
    /// <summary>
    /// 卡片背景图
    /// </summary>
    [MaxLength(500)]
    public string? CardBackGroundImage { get; set; }

    /// <summary>
    /// 配置
    /// </summary>
    public DistributionLevelConfigDto Config { get; set; }

    /// <summary>
    /// 排序
    /// </summary>
    [Range(0d, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public int Sort { get; set; }
}
