namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 权益卡记录更新类型
/// </summary>
public enum EquityCardRecordsUpdateType
{
    /// <summary>
    /// 更新状态
    /// </summary>
    Status = 1,

    /// <summary>
    /// 更新有效期
    /// </summary>
    Validity = 2
}
