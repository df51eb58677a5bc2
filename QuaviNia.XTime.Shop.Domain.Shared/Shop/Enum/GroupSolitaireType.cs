namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 接龙类型
/// </summary>
public enum GroupSolitaireType
{
    /// <summary>
    /// 普通接龙
    /// </summary>
    Normal = 0,

    /// <summary>
    /// 活动接龙
    /// </summary>
    Activity = 1
}
