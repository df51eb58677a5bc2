/*
 * Host module that loads the application module first and turns the application services in its
 * assembly into HTTP controllers under the module name.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Shop;

[DependsOn(typeof(ShopApplicationModule))]
public class ShopHttpApiHostModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.Configure<AbpConventionalControllerOptions>(options =>
            options.Create(typeof(ShopApplicationModule).Assembly, ShopRemoteServiceConsts.ModuleName));
    }
}
