using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.Shop.Distribution.Dto;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// Request to create a distribution level under a site. SiteCode must be 3 to 50 characters and
/// Name is required, up to 200. Sort is checked against 0 to Int32.MaxValue, so a negative sort
/// order fails validation.
/// </summary>
[Serializable]
public class EquityCardsDistributionLevelCreateRequestDto
{
    /// <summary>
    /// 站点编码
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
    [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
    public string SiteCode { get; set; }
    
    /// <summary>
    /// 名称
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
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
    [Range(0d, Int32.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public int Sort { get; set; }
}
