namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 游戏类型：大转盘、摇骰子
/// </summary>
public enum ProbabilityGameType
{
    /// <summary>
    /// 大转盘
    /// </summary>
    Wheel = 1,

    /// <summary>
    /// 摇骰子
    /// </summary>
    Dice = 2
}
