namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 积分来源
/// </summary>
public enum PointSource
{
    /// <summary>
    /// 签到
    /// </summary>
    SignIn = 1,

    /// <summary>
    /// 购物
    /// </summary>
    Shopping = 2,

    /// <summary>
    /// 权益卡赠送
    /// </summary>
    EquityCard = 3,

    /// <summary>
    /// 游戏
    /// </summary>
    Game = 4,

    /// <summary>
    /// 积分兑换
    /// </summary>
    Exchange = 5,

    /// <summary>
    /// 后台调整
    /// </summary>
    Admin = 6
}
