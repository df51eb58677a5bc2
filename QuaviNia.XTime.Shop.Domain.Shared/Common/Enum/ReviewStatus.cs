namespace QuaviNia.XTime.Common.Enum;

/// <summary>
/// 审核状态
/// </summary>
public enum ReviewStatus
{
    /// <summary>
    /// 待审核
    /// </summary>
    Pending = 0,

    /// <summary>
    /// 审核通过
    /// </summary>
    Approved = 1,

    /// <summary>
    /// 审核不通过
    /// </summary>
    Rejected = 2
}
