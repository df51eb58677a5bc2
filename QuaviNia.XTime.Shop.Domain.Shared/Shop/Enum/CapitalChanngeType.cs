namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 资金变动类型
/// </summary>
public enum CapitalChanngeType
{
    /// <summary>
    /// 收入
    /// </summary>
    Income = 1,

    /// <summary>
    /// 支出
    /// </summary>
    Expenditure = 2
}
