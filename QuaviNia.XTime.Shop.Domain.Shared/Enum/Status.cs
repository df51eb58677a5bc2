namespace QuaviNia.XTime.Enum;

/// <summary>
/// 状态：-1删除 0禁用 1正常（启用）
/// </summary>
public enum Status
{
    /// <summary>
    /// 删除
    /// </summary>
    Delete = -1,

    /// <summary>
    /// 禁用
    /// </summary>
    Disable = 0,

    /// <summary>
    /// 启用
    /// </summary>
    Enable = 1,

    /// <summary>
    /// 正常
    /// </summary>
    Normal = 1,

    /// <summary>
    /// 使用中
    /// </summary>
    Use = 1,

    /// <summary>
    /// 是
    /// </summary>
    YES = 1
}
