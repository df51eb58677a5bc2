using System;

namespace QuaviNia.XTime.Shop.Distribution.Dto.Admin;

/// <summary>
/// 店铺分销预计佣金分页查询数据传输类
/// </summary>
public class ShopDistributionCommissionInitDto
{
    /// <summary>
    /// 分销用户Id
    /// </summary>
    public Guid UserId { get; set; }

    /// <summary>
    /// 佣金金额
    /// </summary>
    public decimal Commission { get; set; }
}
