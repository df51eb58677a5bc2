namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 资金类型
/// </summary>
public enum CapitalType
{
    /// <summary>
    /// 佣金
    /// </summary>
    Commission = 1,

    /// <summary>
    /// 红包
    /// </summary>
    RedEnvelope = 2,

    /// <summary>
    /// 邀请奖励
    /// </summary>
    Invitation = 3,

    /// <summary>
    /// 提现
    /// </summary>
    Withdrawal = 4
}
