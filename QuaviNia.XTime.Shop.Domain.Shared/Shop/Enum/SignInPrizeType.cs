namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 签到奖品类型
/// </summary>
public enum SignInPrizeType
{
    /// <summary>
    /// 积分
    /// </summary>
    Points = 1,

    /// <summary>
    /// 补签卡
    /// </summary>
    SupplementCard = 2
}
