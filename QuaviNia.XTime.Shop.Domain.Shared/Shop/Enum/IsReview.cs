namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 是否已评论
/// </summary>
public enum IsReview
{
    /// <summary>
    /// 未评论
    /// </summary>
    No = 0,

    /// <summary>
    /// 已评论
    /// </summary>
    Yes = 1
}
