namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 运费模式，1-按固定邮费收费 ，2-按运费模板收费 0-包邮
/// </summary>
public enum PostageType
{
    /// <summary>
    /// 包邮
    /// </summary>
    Free = 0,

    /// <summary>
    /// 按固定邮费收费
    /// </summary>
    Fixed = 1,

    /// <summary>
    /// 按运费模板收费
    /// </summary>
    Template = 2
}
