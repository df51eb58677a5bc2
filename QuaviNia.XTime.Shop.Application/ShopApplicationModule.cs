/*
 * Registers the SQLite database context, the identity repository and three gateway clients built
 * once from configuration, then creates the database at startup.
 */
using LinkedMall;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.BaoFu.Payment;
using QuaviNia.Logistics;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using Volo.Abp.Identity;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Shop;

[DependsOn(typeof(ShopApplicationContractsModule))]
public class ShopApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddDbContext<ShopDbContext>(options => options.UseSqlite(context.Configuration.GetConnectionString("Default")));
        context.Services.AddScoped<IIdentityUserRepository, EfCoreIdentityUserRepository>();
        // When the section is absent, Get returns null and the client gets default options.
        context.Services.AddSingleton(new BaoFuPaymentClient(context.Configuration.GetSection("BaoFu").Get<BaoFuPaymentOptions>() ?? new()));
        context.Services.AddSingleton(new LogisticsClient(context.Configuration.GetSection("Logistics").Get<LogisticsOptions>() ?? new()));
        context.Services.AddSingleton(new LinkedMallClient(context.Configuration.GetSection("LinkedMall").Get<LinkedMallOptions>() ?? new()));
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        using var scope = context.ServiceProvider.CreateScope();
        // EnsureCreated builds the schema only for a new database; an existing one is left as is,
        // even if the model has changed.
        scope.ServiceProvider.GetRequiredService<ShopDbContext>().Database.EnsureCreated();
    }
}
