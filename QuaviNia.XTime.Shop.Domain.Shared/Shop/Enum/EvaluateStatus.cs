namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 订单评价状态
/// </summary>
public enum EvaluateStatus
{
    /// <summary>
    /// 未评价
    /// </summary>
    NotEvaluated = 0,

    /// <summary>
    /// 已评价
    /// </summary>
    Evaluated = 1
}
