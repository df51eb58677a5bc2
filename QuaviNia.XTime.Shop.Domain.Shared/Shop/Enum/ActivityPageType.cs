namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 活动页类型
/// </summary>
public enum ActivityPageType
{
    /// <summary>
    /// 普通活动页
    /// </summary>
    Normal = 0,

    /// <summary>
    /// 营销活动页
    /// </summary>
    Marketing = 1
}
