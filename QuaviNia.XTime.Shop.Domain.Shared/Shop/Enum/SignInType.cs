namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 签到类型
/// </summary>
public enum SignInType
{
    /// <summary>
    /// 已签到（含补签）
    /// </summary>
    SignIn = 1,

    /// <summary>
    /// 漏签
    /// </summary>
    Missed = 2
}
