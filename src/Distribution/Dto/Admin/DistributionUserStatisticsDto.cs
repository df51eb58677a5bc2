using System;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 用户分销统计传输类
/// </summary>
public  class DistributionUserStatisticsDto
{
    /// <summary>
    ///  分组用户Id。
    /// </summary>
    public Guid GroupUserId { get; set; }

    /// <summary>
    /// 用户Id。
    /// </summary>
    public Guid UserId { get; set; }

    /// <summary>
    /// 邀请人姓名。
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// 姓名。
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 分组。
    /// </summary>
    public string GroupName { get; set; }

    /// <summary>
    /// 手机号。
    /// </summary>
    public string PhoneNumber { get; set; }

    /// <summary>
    /// 创建时间。
    /// </summary>
    public DateTime? CreateDate { get; set; }

    /// <summary>
    /// 邀请人姓名。
    /// </summary>
    public string? InviterName { get; set; }

    /// <summary>
    /// 总邀请数量。
    /// </summary>
    public int TotalInvitedCount { get; set; }

    /// <summary>
    /// 总审核通过数量。
    /// </summary>
    public int TotalSuccessInvitedCount { get; set; }

    /// <summary>
    ///  总审核中数量。
    /// </summary>
    public int TotalTransInvitedCount { get; set; }

    /// <summary>
    /// 总收益。
    /// </summary>
    public decimal TotalIncome { get; set; }

    /// <summary>
    /// 商品总收益。
    /// </summary>
    public decimal TotalGoodsIncome { get; set; }

    /// <summary>
    /// 保险总收益。
    /// </summary>
    public decimal TotalInsuranceIncome { get; set; }

    /// <summary>
    /// 下级已支付订单数。
    /// </summary>
    public int TotalOrderCount { get; set; }

    /// <summary>
    /// 下级已支付订单金额。
    /// </summary>
    public decimal TotalOrderAmount { get; set; }
}
