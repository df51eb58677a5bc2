namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 是否中奖
/// </summary>
public enum IsWin
{
    /// <summary>
    /// 未中奖
    /// </summary>
    No = 0,

    /// <summary>
    /// 中奖
    /// </summary>
    Yes = 1
}
