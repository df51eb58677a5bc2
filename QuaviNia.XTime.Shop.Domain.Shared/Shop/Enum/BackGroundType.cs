namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 背景类型
/// </summary>
public enum BackGroundType
{
    /// <summary>
    /// 背景颜色
    /// </summary>
    Color = 0,

    /// <summary>
    /// 背景图片
    /// </summary>
    Image = 1
}
