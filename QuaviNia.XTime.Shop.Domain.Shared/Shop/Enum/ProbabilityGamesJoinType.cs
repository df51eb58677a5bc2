namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 参与方式
/// </summary>
public enum ProbabilityGamesJoinType
{
    /// <summary>
    /// 所有用户
    /// </summary>
    All = 0,

    /// <summary>
    /// 权益卡用户
    /// </summary>
    EquityCard = 1,

    /// <summary>
    /// 消耗积分
    /// </summary>
    Points = 2
}
