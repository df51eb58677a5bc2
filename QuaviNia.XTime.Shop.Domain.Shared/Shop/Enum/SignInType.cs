namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 签到类型
/// </summary>
public enum SignInType
{
    /// <summary>
    /// 每日签到
    /// </summary>
    Daily = 1,

    /// <summary>
    /// 连续签到
    /// </summary>
    Continuous = 2
}
