// ABP 框架替身（stand-in）：应用服务基类。
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Users;

namespace Volo.Abp.Application.Services
{
    public abstract class ApplicationService : IApplicationService
    {
        /// <summary>由注册时的工厂设置，与 ABP 的属性注入相当。</summary>
        public IServiceProvider ServiceProvider { get; set; } = default!;

        /// <summary>
        /// Only CurrentUser is offered here, whereas ABP's ApplicationService also supplies members
        /// such as ObjectMapper, Logger, GuidGenerator and Clock.
        /// </summary>
        protected ICurrentUser CurrentUser => ServiceProvider.GetRequiredService<ICurrentUser>();
    }
}
