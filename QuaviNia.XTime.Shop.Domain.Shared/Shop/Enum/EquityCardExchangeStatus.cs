namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 兑换码状态
/// </summary>
public enum EquityCardExchangeStatus
{
    /// <summary>
    /// 未兑换
    /// </summary>
    NotExchanged = 0,

    /// <summary>
    /// 已兑换
    /// </summary>
    Exchanged = 1,

    /// <summary>
    /// 已作废
    /// </summary>
    Invalid = 2
}
