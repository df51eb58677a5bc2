namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 提现审核状态
/// </summary>
public enum UserWithdrawalExamineStatus
{
    /// <summary>
    /// 审核通过
    /// </summary>
    Approved = 1,

    /// <summary>
    /// 审核不通过
    /// </summary>
    Rejected = 2
}
