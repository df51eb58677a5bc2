namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 限制类型,0-不限购,1-限制单次购买最多XX件,2-限制单人在XX天内只能购买XX件,3-在XX天内单人只能购买1次
/// </summary>
public enum LimitPurchaseType
{
    /// <summary>
    /// 不限购
    /// </summary>
    NoLimit = 0,

    /// <summary>
    /// 限制单次购买最多XX件
    /// </summary>
    SingleMax = 1,

    /// <summary>
    /// 限制单人在XX天内只能购买XX件
    /// </summary>
    PersonInDays = 2,

    /// <summary>
    /// 在XX天内单人只能购买1次
    /// </summary>
    OnceInDays = 3
}
