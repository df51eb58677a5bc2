using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 店铺分销预计佣金分页查询数据传输类
/// </summary>
public class ShopDistributionCommissionPageRequestDto : PagingBase
{
    /// <summary>
    /// 开始时间
    /// </summary>
    public DateTime? StartDate { get; set; }

    /// <summary>
    /// 结束时间
    /// </summary>
    public DateTime? EndDate { get; set; }

    /// <summary>
    /// 状态
    /// </summary>
    [EnumDataType(typeof(ShopCommissionStatus), ErrorMessage = "未知类型")]
    public ShopCommissionStatus? Status { get; set; }

    /// <summary>
    /// 搜索条件
    /// </summary>

    public string? Keyword { get; set; }
}
