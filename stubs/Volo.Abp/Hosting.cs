// ABP 框架替身（stand-in）：宿主启动、模块载入、应用服务注册、自动 API（约定控制器）、权限定义接口与签入替身。
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Application.Services;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Caching;
using Volo.Abp.Identity;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Volo.Abp.Users;

namespace Volo.Abp
{
    /// <summary>哪些程序集的应用服务以约定控制器暴露，及其根路径：/api/{RootPath}/{service}/{method}。</summary>
    public class AbpConventionalControllerOptions
    {
        public Dictionary<Assembly, string> RootPaths { get; } = new();

        /// <summary>
        /// Takes the route root as a plain string here, whereas ABP's Create takes the assembly and
        /// a settings callback in which the root path defaults to app.
        /// </summary>
        public void Create(Assembly assembly, string rootPath) => RootPaths[assembly] = rootPath;
    }

    public class AbpApplication(IReadOnlyList<AbpModule> modules)
    {
        public IReadOnlyList<AbpModule> Modules { get; } = modules;

        public List<Type> ApplicationServiceTypes { get; } = new();

        /// <summary>按 [DependsOn] 深度优先排序：每个模块一次，依赖在先。</summary>
        public static List<AbpModule> LoadModules(Type startupModuleType)
        {
            var order = new List<Type>();
            Visit(startupModuleType, order, new HashSet<Type>());
            return order.Select(t => (AbpModule)Activator.CreateInstance(t)!).ToList();
        }

        private static void Visit(Type moduleType, List<Type> order, HashSet<Type> seen)
        {
            if (!seen.Add(moduleType)) return;
            foreach (var dependency in moduleType.GetCustomAttributes<DependsOnAttribute>().SelectMany(a => a.DependedModuleTypes))
            {
                Visit(dependency, order, seen);
            }
            order.Add(moduleType);
        }
    }

    public static class AbpApplicationExtensions
    {
        public const string PermissionDefinitionsPath = "/api/abp/permission-definitions";

        private static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web) { Encoder = JavaScriptEncoder.Create(UnicodeRanges.All), IncludeFields = true }; // 字段：元组 (goodId, skuId) 答为 item1/item2

        public static void AddApplication<TStartupModule>(this WebApplicationBuilder builder) where TStartupModule : AbpModule
        {
            var application = new AbpApplication(AbpApplication.LoadModules(typeof(TStartupModule)));
            var services = builder.Services;
            services.AddSingleton(application);
            services.AddHttpContextAccessor();
            services.AddTransient<ICurrentUser, HeaderCurrentUser>();
            services.AddMvcCore(); // 执行应用服务返回的 IActionResult（如导出文件）所需的结果执行器
            services.AddDistributedMemoryCache(); // IDistributedCache<TItem> 交给内存分布式缓存
            services.AddSingleton(typeof(IDistributedCache<>), typeof(DistributedCache<>));
            var context = new ServiceConfigurationContext(services, builder.Configuration);
            foreach (var module in application.Modules)
            {
                module.ConfigureServices(context);
            }

            // 按约定注册各模块程序集中的应用服务（类本身及其接口）
            foreach (var type in application.Modules.Select(m => m.GetType().Assembly).Distinct().SelectMany(a => a.GetTypes())
                         .Where(t => t is { IsClass: true, IsAbstract: false } && typeof(IApplicationService).IsAssignableFrom(t)))
            {
                application.ApplicationServiceTypes.Add(type);
                services.AddTransient(type, sp =>
                {
                    var service = ActivatorUtilities.CreateInstance(sp, type);
                    if (service is ApplicationService applicationService) applicationService.ServiceProvider = sp;
                    return service;
                });
                foreach (var serviceInterface in type.GetInterfaces().Where(i => i != typeof(IApplicationService)))
                {
                    services.AddTransient(serviceInterface, sp => sp.GetRequiredService(type));
                }
            }
        }

        public static void InitializeApplication(this WebApplication app)
        {
            var application = app.Services.GetRequiredService<AbpApplication>();
            app.Use(async (http, next) =>
            {
                await EnsureIdentityUserAsync(http);
                await next(http);
            });
            var context = new ApplicationInitializationContext(app.Services);
            foreach (var module in application.Modules)
            {
                module.OnApplicationInitialization(context);
            }

            var definitions = DefinePermissions(application);
            app.MapGet(PermissionDefinitionsPath, (IOptions<AbpLocalizationOptions> options) =>
                Results.Json(definitions.Groups.Select(g => new
                {
                    g.Name,
                    DisplayName = g.DisplayName?.Localize(options.Value),
                    Permissions = g.Permissions.Select(p => Describe(p, options.Value))
                }), Json));

            var rootPaths = app.Services.GetRequiredService<IOptions<AbpConventionalControllerOptions>>().Value.RootPaths;
            foreach (var type in application.ApplicationServiceTypes.Where(t => rootPaths.ContainsKey(t.Assembly)))
            {
                // Strips only the AppService suffix, so OrderAppService gives order but
                // OrderService stays order-service, whereas ABP also strips ApplicationService and
                // Service.
                var serviceName = KebabCase(TrimEnd(type.Name, "AppService"));
                var methods = type.GetInterfaces().Where(i => i != typeof(IApplicationService) && typeof(IApplicationService).IsAssignableFrom(i))
                    .SelectMany(i => type.GetInterfaceMap(i).TargetMethods).Distinct();
                foreach (var overloads in methods.GroupBy(m => m.Name).Select(g => g.ToList()))
                {
                    // Keeps the verb prefix and always adds an optional id segment: GetListAsync
                    // gives .../get-list/{id?}, whereas ABP drops prefixes such as Get or Create
                    // from the route and adds an id segment only for a parameter named id.
                    var route = $"/api/{rootPaths[type.Assembly]}/{serviceName}/{KebabCase(TrimEnd(overloads[0].Name, "Async"))}/{{id?}}";
                    app.MapMethods(route, [HttpVerb(overloads[0].Name)], async http => await InvokeAsync(http, type, await OverloadAsync(http, overloads)));
                }
            }
        }

        private static object Describe(PermissionDefinition permission, AbpLocalizationOptions options) => new
        {
            permission.Name,
            DisplayName = permission.DisplayName?.Localize(options),
            permission.MultiTenancySide,
            Children = permission.Children.Select(c => Describe(c, options))
        };

        /// <summary>收集所有模块程序集中的 PermissionDefinitionProvider。</summary>
        public static PermissionDefinitionContext DefinePermissions(AbpApplication application)
        {
            var context = new PermissionDefinitionContext();
            foreach (var type in application.Modules.Select(m => m.GetType().Assembly).Distinct().SelectMany(a => a.GetTypes())
                         .Where(t => t is { IsClass: true, IsAbstract: false } && t.IsSubclassOf(typeof(PermissionDefinitionProvider))))
            {
                ((PermissionDefinitionProvider)Activator.CreateInstance(type)!).Define(context);
            }
            return context;
        }

        private static async Task EnsureIdentityUserAsync(HttpContext http)
        {
            var currentUser = http.RequestServices.GetRequiredService<ICurrentUser>();
            var repository = http.RequestServices.GetService<IIdentityUserRepository>();
            if (!currentUser.IsAuthenticated || repository == null) return;
            if (await repository.FindAsync(currentUser.Id!.Value) != null) return;
            await repository.InsertAsync(new IdentityUser
            {
                Id = currentUser.Id.Value,
                UserName = currentUser.UserName ?? currentUser.Id.Value.ToString(),
                Name = currentUser.UserName,
                PhoneNumber = currentUser.PhoneNumber
            });
        }

        /// <summary>
        /// Names starting with Put, Remove or Patch fall through to POST here, whereas ABP maps
        /// them to PUT, DELETE and PATCH respectively.
        /// </summary>
        public static string HttpVerb(string methodName)
        {
            if (methodName.StartsWith("Get")) return "GET";
            if (methodName.StartsWith("Create") || methodName.StartsWith("Add")) return "POST";
            if (methodName.StartsWith("Update")) return "PUT";
            if (methodName.StartsWith("Delete")) return "DELETE";
            return "POST";
        }

        private static string TrimEnd(string name, string suffix) =>
            name.EndsWith(suffix) && name.Length > suffix.Length ? name[..^suffix.Length] : name;

        private static string KebabCase(string name) =>
            string.Concat(name.Select((c, i) => char.IsUpper(c) && i > 0 && !char.IsUpper(name[i - 1]) ? "-" + char.ToLowerInvariant(c) : char.ToLowerInvariant(c).ToString()));

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(Guid) || type == typeof(DateTime);
        }

        // 与 ABP 一样校验整个对象图：嵌套的 DTO 属性与列表项（System 的类型不深入）
        private static IEnumerable<object> Walk(object? value, HashSet<object> seen)
        {
            if (value == null || IsSimple(value.GetType()) || !seen.Add(value)) return [];
            if (value is System.Collections.IEnumerable list) return list.Cast<object>().SelectMany(item => Walk(item, seen));
            if (value.GetType().Namespace?.StartsWith("System") == true) return [];
            return value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .SelectMany(p => Walk(p.GetValue(value), seen)).Prepend(value);
        }

        private static async Task InvokeAsync(HttpContext http, Type serviceType, MethodInfo method)
        {
            var errors = new List<ValidationResult>();
            var parameters = method.GetParameters();
            var args = new object?[parameters.Length];
            var bodyUsed = false;
            try
            {
                for (var i = 0; i < parameters.Length; i++)
                {
                    var parameter = parameters[i];
                    if (IsSimple(parameter.ParameterType))
                    {
                        args[i] = BindSimple(http, parameter, errors);
                        continue;
                    }
                    args[i] = !bodyUsed && HasBody(http.Request)
                        ? await JsonSerializer.DeserializeAsync(http.Request.Body, parameter.ParameterType, Json)
                        : null;
                    bodyUsed = true;
                    args[i] ??= BindFromQuery(http, parameter.ParameterType, errors);
                    foreach (var item in Walk(args[i], new HashSet<object>(ReferenceEqualityComparer.Instance)))
                    {
                        Validator.TryValidateObject(item, new ValidationContext(item, http.RequestServices, null), errors, true);
                    }
                }
            }
            catch (JsonException e)
            {
                errors.Add(new ValidationResult(e.Message));
            }

            if (errors.Count > 0)
            {
                // Each validation entry is written as errorMessage and memberNames here, whereas
                // ABP's error reply names them message and members.
                await Results.Json(new
                {
                    Error = new
                    {
                        Message = string.Join(" ", errors.Select(e => e.ErrorMessage)),
                        ValidationErrors = errors.Select(e => new { e.ErrorMessage, e.MemberNames })
                    }
                }, Json, statusCode: StatusCodes.Status400BadRequest).ExecuteAsync(http);
                return;
            }

            var service = http.RequestServices.GetRequiredService(serviceType);
            object? result;
            try
            {
                result = method.Invoke(service, args);
                if (result is Task task)
                {
                    await task;
                    result = task.GetType().IsGenericType ? task.GetType().GetProperty("Result")!.GetValue(task) : null;
                }
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                // The inner exception leaves this handler as it is, whereas ABP's exception filter
                // turns service exceptions into a JSON error reply with a status code.
                throw e.InnerException;
            }

            if (result is IActionResult actionResult)
            {
                await actionResult.ExecuteResultAsync(new ActionContext(http, http.GetRouteData(), new ActionDescriptor()));
                return;
            }
            if (result == null)
            {
                http.Response.StatusCode = StatusCodes.Status204NoContent;
                return;
            }
            await Results.Json(result, Json).ExecuteAsync(http);
        }

        /// <summary>
        /// 同名重载共用一个路由：按请求给出的参数名（路由 id、查询参数、JSON 请求体的顶层属性）选最相符的重载，
        /// 给出的名称都能接收且必填的简单参数都有值者优先，相同时取先声明的
        /// </summary>
        private static async Task<MethodInfo> OverloadAsync(HttpContext http, List<MethodInfo> overloads)
        {
            if (overloads.Count == 1) return overloads[0];
            var given = http.Request.Query.Keys.ToList();
            if (http.GetRouteValue("id") != null) given.Add("id");
            if (HasBody(http.Request))
            {
                http.Request.EnableBuffering();
                using var document = await JsonDocument.ParseAsync(http.Request.Body);
                http.Request.Body.Position = 0;
                var root = document.RootElement.ValueKind == JsonValueKind.Array ? document.RootElement.EnumerateArray().FirstOrDefault() : document.RootElement;
                if (root.ValueKind == JsonValueKind.Object) given.AddRange(root.EnumerateObject().Select(p => p.Name));
            }
            return overloads.OrderByDescending(m =>
            {
                var accepted = m.GetParameters().SelectMany(p => IsSimple(p.ParameterType) ? [p.Name!] : PropertyNames(p.ParameterType))
                    .ToHashSet(StringComparer.OrdinalIgnoreCase);
                var missing = m.GetParameters().Count(p => IsSimple(p.ParameterType) && !p.HasDefaultValue && !given.Contains(p.Name!, StringComparer.OrdinalIgnoreCase));
                return given.Count(accepted.Contains) - 100 * (given.Count(k => !accepted.Contains(k)) + missing);
            }).First();
        }

        private static IEnumerable<string> PropertyNames(Type type)
        {
            var element = type.IsGenericType && typeof(System.Collections.IEnumerable).IsAssignableFrom(type) ? type.GetGenericArguments()[0] : type;
            return element.GetProperties().Select(p => p.Name);
        }

        private static bool HasBody(HttpRequest request) =>
            request.ContentLength > 0 || request.Headers.TransferEncoding.Count > 0;

        private static string? RawValue(HttpContext http, string name) =>
            http.GetRouteValue(name)?.ToString() ?? http.Request.Query.FirstOrDefault(q => string.Equals(q.Key, name, StringComparison.OrdinalIgnoreCase)).Value.FirstOrDefault();

        private static object? Convert(string? raw, Type type)
        {
            if (string.IsNullOrEmpty(raw)) return null;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            return target.IsEnum ? Enum.Parse(target, raw, true) : TypeDescriptor.GetConverter(target).ConvertFromInvariantString(raw);
        }

        // 取值并转换；转换不了时记下校验错误（与 ABP 一样答 400）
        private static bool TryConvert(HttpContext http, string name, Type type, List<ValidationResult> errors, out object? value)
        {
            try
            {
                value = Convert(RawValue(http, name), type);
                return true;
            }
            catch (Exception)
            {
                errors.Add(new ValidationResult($"The value of {name} is not valid.", [name]));
                value = null;
                return false;
            }
        }

        private static object? BindSimple(HttpContext http, ParameterInfo parameter, List<ValidationResult> errors)
        {
            if (!TryConvert(http, parameter.Name!, parameter.ParameterType, errors, out var value)) return null;
            if (value != null) return value;
            if (parameter.HasDefaultValue) return parameter.DefaultValue;
            if (parameter.ParameterType.IsValueType && Nullable.GetUnderlyingType(parameter.ParameterType) == null)
            {
                errors.Add(new ValidationResult($"The {parameter.Name} field is required.", [parameter.Name!]));
            }
            return null;
        }

        private static object BindFromQuery(HttpContext http, Type type, List<ValidationResult> errors)
        {
            var instance = Activator.CreateInstance(type)!;
            foreach (var property in type.GetProperties().Where(p => p.CanWrite && IsSimple(p.PropertyType)))
            {
                if (TryConvert(http, property.Name, property.PropertyType, errors, out var value) && value != null) property.SetValue(instance, value);
            }
            return instance;
        }
    }
}
