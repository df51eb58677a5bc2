using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 修改团队佣金等级配置状态请求数据传输类
/// </summary>
public class UpdateDistributionLevelStatusRequestDto
{
    /// <summary>
    /// 状态
    /// </summary>
    [EnumDataType(typeof(QuaviNia.XTime.Enum.Status), ErrorMessage = "未知类型")]
    public QuaviNia.XTime.Enum.Status Status { get; set; }
}
