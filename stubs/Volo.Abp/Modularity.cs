// ABP 框架替身（stand-in）：模块系统。宿主按 [DependsOn] 载入模块，每个模块一次，依赖在先。
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Volo.Abp.Modularity
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class DependsOnAttribute : Attribute
    {
        public DependsOnAttribute(params Type[] dependedModuleTypes) => DependedModuleTypes = dependedModuleTypes;

        public Type[] DependedModuleTypes { get; }
    }

    public abstract class AbpModule
    {
        /// <summary>
        /// ABP's module also has pre, post and async lifecycle hooks.
        /// </summary>
        public virtual void ConfigureServices(ServiceConfigurationContext context) { }

        public virtual void OnApplicationInitialization(ApplicationInitializationContext context) { }
    }

    public class ServiceConfigurationContext(IServiceCollection services, IConfiguration configuration)
    {
        public IServiceCollection Services { get; } = services;

        public IConfiguration Configuration { get; } = configuration;
    }

    public class ApplicationInitializationContext(IServiceProvider serviceProvider)
    {
        public IServiceProvider ServiceProvider { get; } = serviceProvider;
    }
}

namespace Volo.Abp.Application
{
    /// <summary>
    /// Empty here; the ABP modules declare their own module dependencies.
    /// </summary>
    public class AbpDddApplicationContractsModule : Volo.Abp.Modularity.AbpModule { }
}

namespace Volo.Abp.Authorization
{
    public class AbpAuthorizationModule : Volo.Abp.Modularity.AbpModule { }
}

namespace Volo.Abp.MultiTenancy
{
    [Flags]
    public enum MultiTenancySides
    {
        Tenant = 1,
        Host = 2,
        Both = Tenant | Host
    }
}
