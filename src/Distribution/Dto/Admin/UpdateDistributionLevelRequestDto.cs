using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 更新团队佣金等级配置请求数据传输类
/// </summary>
public class UpdateDistributionLevelRequestDto
{

    /// <summary>
    /// 名称
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public string Name { get; set; }

    /// <summary>
    /// 图标
    /// </summary>
    public string ICO { get; set; } = string.Empty;

    /// <summary>
    /// 配置
    /// </summary>
    [Required(ErrorMessage = "{0}不能为空。")]
    public DistributionLevelConfigDto Config { get; set; }

    /// <summary>
    /// 简介
    /// </summary>
    public string Synopsis { get; set; } = string.Empty;

    /// <summary>
    /// 状态
    /// </summary>
    [EnumDataType(typeof(QuaviNia.XTime.Enum.Status), ErrorMessage = "未知类型")]
    public QuaviNia.XTime.Enum.Status Status { get; set; } = QuaviNia.XTime.Enum.Status.Enable;

    /// <summary>
    /// 排序
    /// </summary>
    public int Sort { get; set; } = 0;

    /// <summary>
    /// 是否默认等级
    /// </summary>
    public bool IsDefault { get; set; } = false;

    /// <summary>
    /// 卡片背景色
    /// </summary>
    public string CardBackGroundColor { get; set; } = string.Empty;

    /// <summary>
    /// 卡片背景图
    /// </summary>
    public string CardBackGroundImage { get; set; } = string.Empty;

}
