namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 支付方式
/// </summary>
public enum PayMethod
{
    /// <summary>
    /// 微信支付
    /// </summary>
    WeChat = 1,

    /// <summary>
    /// 支付宝
    /// </summary>
    Alipay = 2,

    /// <summary>
    /// 余额
    /// </summary>
    Balance = 3,

    /// <summary>
    /// 积分
    /// </summary>
    Points = 4
}
