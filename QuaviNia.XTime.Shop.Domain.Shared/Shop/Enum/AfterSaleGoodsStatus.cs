namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 售后物流状态（货物状态）：申请时买家按订单状态选择未发货、未收到货或已收到货，退货时转已寄回、卖家确认收货
/// </summary>
public enum AfterSaleGoodsStatus
{
    /// <summary>
    /// 未收到货
    /// </summary>
    NotReceived = 1,

    /// <summary>
    /// 已收到货
    /// </summary>
    Received = 2,

    /// <summary>
    /// 已寄回
    /// </summary>
    Returned = 3,

    /// <summary>
    /// 未发货
    /// </summary>
    NotShipped = 4,

    /// <summary>
    /// 卖家确认收货
    /// </summary>
    SellerReceived = 5
}
