namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 售后类型
/// </summary>
public enum AfterSaleType
{
    /// <summary>
    /// 仅退款
    /// </summary>
    RefundOnly = 1,

    /// <summary>
    /// 退货退款
    /// </summary>
    ReturnAndRefund = 2,

    /// <summary>
    /// 换货
    /// </summary>
    Exchange = 3
}
