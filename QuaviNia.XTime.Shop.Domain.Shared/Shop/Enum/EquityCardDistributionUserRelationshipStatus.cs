namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 绑定关系状态
/// </summary>
public enum EquityCardDistributionUserRelationshipStatus
{
    /// <summary>
    /// 已绑定
    /// </summary>
    Bound = 1,

    /// <summary>
    /// 已解绑
    /// </summary>
    Unbound = 2
}
