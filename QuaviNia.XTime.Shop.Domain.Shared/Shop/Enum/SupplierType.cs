namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 供应商类型
/// </summary>
public enum SupplierType
{
    /// <summary>
    /// 自营
    /// </summary>
    Self = 0,

    /// <summary>
    /// 第三方
    /// </summary>
    ThirdParty = 1
}
