namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 积分相关类型
/// </summary>
public enum UserPointType
{
    /// <summary>
    /// 获得积分
    /// </summary>
    Income = 1,

    /// <summary>
    /// 消耗积分
    /// </summary>
    Expenditure = 2
}
