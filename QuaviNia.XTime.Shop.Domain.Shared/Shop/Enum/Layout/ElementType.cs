namespace QuaviNia.XTime.Shop.Enum.Layout;

/// <summary>
/// 元素类型
/// </summary>
public enum ElementType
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
    QrCode = 2,

    /// <summary>
    /// 头像
    /// </summary>
    Avatar = 3,

    /// <summary>
    /// 昵称
    /// </summary>
    NickName = 4
}
