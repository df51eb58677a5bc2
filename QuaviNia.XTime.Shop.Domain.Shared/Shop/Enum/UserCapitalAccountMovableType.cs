namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 账户可允许变动的类型
/// </summary>
public enum UserCapitalAccountMovableType
{
    /// <summary>
    /// 可收可支
    /// </summary>
    All = 0,

    /// <summary>
    /// 只可收入
    /// </summary>
    IncomeOnly = 1,

    /// <summary>
    /// 冻结
    /// </summary>
    Frozen = 2
}
