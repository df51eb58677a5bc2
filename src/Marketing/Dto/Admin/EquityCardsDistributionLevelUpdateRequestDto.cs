using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Distribution.Dto.Admin;

namespace QuaviNia.XTime.Shop.Marketing.Dto.Admin;

/// <summary>
/// 权益卡分销层级更新请求Dto
/// </summary>
public class EquityCardsDistributionLevelUpdateRequestDto
{
    /// <summary>
    /// 名称
    /// </summary>
    [MaxLength(200, ErrorMessage = ValidationMessage.MaxLength)]
    public string? Name { get; set; }
    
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
    public int Sort { get; set; }
}
