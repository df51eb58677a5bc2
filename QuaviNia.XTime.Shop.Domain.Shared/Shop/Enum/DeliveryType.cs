namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 配送类型;0快递，1自提
/// </summary>
public enum DeliveryType
{
    /// <summary>
    /// 快递
    /// </summary>
    Express = 0,

    /// <summary>
    /// 自提
    /// </summary>
    SelfPickup = 1
}
