namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 当前状态 待审核，审核通过，审核不通过
/// </summary>
public enum UserWithdrawalStatus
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
