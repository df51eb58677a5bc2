namespace QuaviNia.XTime.Shop.Localization;

/// <summary>
/// 商城模块本地化资源，文本见 Localization/Shop/zh-Hans.json
/// </summary>
public class ShopResource
{
}
