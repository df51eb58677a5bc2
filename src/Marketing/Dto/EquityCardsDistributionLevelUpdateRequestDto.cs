using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Distribution.Dto;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// Request to update a distribution level. Unlike the create request it has no SiteCode, Name is
/// optional, and Sort has no range check, so a negative value passes validation here.
/// </summary>
public class EquityCardsDistributionLevelUpdateRequestDto
{
    /// <summary>
    /// 名称
    /// </summary>
    [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
    public string Name { get; set; }

    /// <summary>
    /// 简介
    /// </summary>
    [MaxLength(500)]
    public string Synopsis { get; set; }
    
    /// <summary>
    /// 是否默认权益
    /// </summary>
    public bool IsDefault { get; set; }
    
    /// <summary>
    /// 图标
    /// </summary>
    [MaxLength(500)]
    public string ICO { get; set; }

    /// <summary>
    /// 权益卡背景颜色
    /// </summary>
    public string CardBackGroundColor { get; set; }

    /// <summary>
    /// 权益卡背景图片
    /// </summary>
    [MaxLength(500)]
    public string CardBackGroundImage { get; set; }

    /// <summary>
    /// 配置[JSON结构]
    /// </summary>
    public DistributionLevelConfigDto Config { get; set; }
    
    /// <summary>
    /// 排序
    /// </summary>
    public int Sort { get; set; }
}
