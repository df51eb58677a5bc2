namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 权益卡记录更新类型
/// </summary>
public enum EquityCardRecordsUpdateType
{
    /// <summary>
    /// 更新配置（以传入的配置替换记录的配置）
    /// </summary>
    Config = 1,

    /// <summary>
    /// 更新有效期（替换配置，并按权益卡现有的有效期设置从记录的开始时间重算）
    /// </summary>
    Validity = 2
}
