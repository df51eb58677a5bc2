namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 概率游戏活动类型
/// </summary>
public enum ProbabilityGamesType
{
    /// <summary>
    /// 免费
    /// </summary>
    Free = 0,

    /// <summary>
    /// 积分兑换
    /// </summary>
    Points = 1
}
