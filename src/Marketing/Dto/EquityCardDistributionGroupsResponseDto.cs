using System;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Shop.Marketing.Dto;

/// <summary>
/// 按条件查询分销商组返回Dto
/// </summary>
public class EquityCardDistributionGroupsResponseDto : EntityDto<Guid>
{
    /// <summary>
    /// 站点Id
    /// </summary>
    public Guid SiteId { get; set; }

    /// <summary>
    /// 站点码
    /// </summary>
    public string SiteCode { get; set; }

    /// <summary>
    /// 分销组名
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 简介
    /// </summary>
    public string Synopsis { get; set; }

    /// <summary>
    /// 编码
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// 排序
    /// </summary>
    public int Sort { get; set; }

    /// <summary>
    /// 是否启用
    /// </summary>
    public Status Status { get; set; }
}
