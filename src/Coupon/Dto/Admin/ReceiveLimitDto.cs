using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Shop.Dto;

namespace QuaviNia.XTime.Shop.Coupon.Dto.Admin;

/// <summary>
/// 领取限制
/// </summary>
public class ReceiveLimitDto
{
    /// <summary>
    /// 限制类型
    /// </summary>
    [EnumDataType(typeof(LimitPurchaseType), ErrorMessage = "未知类型")]
    public LimitPurchaseType Type { get; set; }

    /// <summary>
    /// 单订单限购数
    /// </summary>
    [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public int LimitCount { get; set; } = 0;

    /// <summary>
    /// 单订单限制购买时间（时间段购买数量）
    /// </summary>
    [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public int LimitTime { get; set; } = 0;

    /// <summary>
    /// 总购买频率
    /// </summary>
    [Range(0, int.MaxValue, ErrorMessage = "{0}范围需要在{1}和{2}之间。")]
    public int TotalLimitTime { get; set; } = 0;

    /// <summary>
    /// 会员等级
    /// </summary>
    public List<LimitLevelDto> Levels { get; set; }
}
