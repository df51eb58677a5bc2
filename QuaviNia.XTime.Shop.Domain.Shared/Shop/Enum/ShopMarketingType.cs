namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 营销活动类型
/// </summary>
public enum ShopMarketingType
{
    /// <summary>
    /// 限时折扣
    /// </summary>
    TimeLimit = 1,

    /// <summary>
    /// 满减满折
    /// </summary>
    FullDiscount = 2,

    /// <summary>
    /// 第N件优惠
    /// </summary>
    NthDiscount = 3,

    /// <summary>
    /// 加价购
    /// </summary>
    ExtraBuy = 4,

    /// <summary>
    /// 拼团
    /// </summary>
    GroupBuy = 5
}
