namespace QuaviNia.XTime.Shop.Enum;

/// <summary>
/// 采集类型,Http-通过Http请求交互,TemplateMessage-通过公众号模板消息获取
/// </summary>
public enum AdditionalInformationType
{
    /// <summary>
    /// 通过Http请求交互
    /// </summary>
    Http = 1,

    /// <summary>
    /// 通过公众号模板消息获取
    /// </summary>
    TemplateMessage = 2
}
