namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 赠品类型:1-分销等级
/// </summary>
public enum GoodsGiftType
{
    /// <summary>
    /// 分销等级
    /// </summary>
    DistributionLevel = 1
}
