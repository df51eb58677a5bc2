using System;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 获取团队佣金等级配置分页列表响应数据传输类
/// </summary>
public class GetDistributionLevelPageResponseDto
{
    /// <summary>
    /// Id
    /// </summary>
    public Guid Id { get; set; }

    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 图标
    /// </summary>
    public string ICO { get; set; }

    /// <summary>
    /// 配置
    /// </summary>
    public DistributionLevelConfigDto Config { get; set; }

    /// <summary>
    /// 简介
    /// </summary>
    public string Synopsis { get; set; }

    /// <summary>
    /// 状态
    /// </summary>
    public QuaviNia.XTime.Enum.Status Status { get; set; }

    /// <summary>
    /// 排序
    /// </summary>
    public int Sort { get; set; }

    /// <summary>
    /// 是否默认等级
    /// </summary>
    public bool IsDefault { get; set; }

    /// <summary>
    /// 卡片背景色
    /// </summary>
    public string CardBackGroundColor { get; set; }

    /// <summary>
    /// 卡片背景图
    /// </summary>
    public string CardBackGroundImage { get; set; }
}
