namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 订单售后状态
/// </summary>
public enum AfterSaleStatus
{
    /// <summary>
    /// 无售后
    /// </summary>
    None = 0,

    /// <summary>
    /// 售后申请中
    /// </summary>
    Applying = 1,

    /// <summary>
    /// 售后处理中
    /// </summary>
    Processing = 2,

    /// <summary>
    /// 售后完成
    /// </summary>
    Finished = 3,

    /// <summary>
    /// 售后关闭
    /// </summary>
    Closed = 4,

    /// <summary>
    /// 售后驳回
    /// </summary>
    Rejected = 5
}
