namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 售后物流状态
/// </summary>
public enum AfterSaleGoodsStatus
{
    /// <summary>
    /// 无需退货
    /// </summary>
    NoNeedReturn = 0,

    /// <summary>
    /// 待买家退货
    /// </summary>
    WaitReturn = 1,

    /// <summary>
    /// 买家已退货
    /// </summary>
    Returned = 2,

    /// <summary>
    /// 商家已收货
    /// </summary>
    Received = 3
}
