/*
 * Registers the Shop localization resource with texts from its embedded zh-Hans JSON file.
 */
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Shop.Localization;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Shop;

public class ShopDomainSharedModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.Configure<AbpLocalizationOptions>(options => options.AddJson<ShopResource>("Localization.Shop.zh-Hans.json"));
    }
}
