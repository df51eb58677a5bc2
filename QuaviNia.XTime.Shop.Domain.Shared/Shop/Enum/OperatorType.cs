namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 操作人类型
/// </summary>
public enum OperatorType
{
    /// <summary>
    /// 买家
    /// </summary>
    User = 0,

    /// <summary>
    /// 商家
    /// </summary>
    Merchant = 1,

    /// <summary>
    /// 系统
    /// </summary>
    System = 2
}
