namespace QuaviNia.XTime.Shop.Enum.Layout;

/// <summary>
/// 配置类型
/// </summary>
public enum ConfigItemType
{
    /// <summary>
    /// 文本
    /// </summary>
    Text = 0,

    /// <summary>
    /// 图片
    /// </summary>
    Image = 1,

    /// <summary>
    /// 二维码
    /// </summary>
    QrCode = 2
}
