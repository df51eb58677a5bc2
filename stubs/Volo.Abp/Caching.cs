// ABP 框架替身（stand-in）：缓存名称特性，及按缓存项的 [CacheName] 分区的分布式缓存（交给 ASP.NET Core 的 IDistributedCache，由替身注册其内存实现）。
using System.Reflection;
using System.Text.Json;
using Microsoft.Extensions.Caching.Distributed;

namespace Volo.Abp.Caching
{
    [AttributeUsage(AttributeTargets.Class)]
    public class CacheNameAttribute : Attribute
    {
        public CacheNameAttribute(string name) => Name = name;

        public string Name { get; }
    }

    public interface IDistributedCache<TCacheItem> where TCacheItem : class
    {
        /// <summary>取缓存项；没有时由 factory 取得并存入（factory 答 null 时不存）</summary>
        Task<TCacheItem?> GetOrAddAsync(string key, Func<Task<TCacheItem?>> factory);
    }

    public class DistributedCache<TCacheItem>(IDistributedCache cache) : IDistributedCache<TCacheItem> where TCacheItem : class
    {
        /// <summary>
        /// Without the attribute, ABP also strips a trailing CacheItem from the full type name;
        /// this stub keeps the name whole.
        /// </summary>
        private static readonly string Prefix = (typeof(TCacheItem).GetCustomAttribute<CacheNameAttribute>()?.Name ?? typeof(TCacheItem).FullName) + ":";

        public async Task<TCacheItem?> GetOrAddAsync(string key, Func<Task<TCacheItem?>> factory)
        {
            if (await cache.GetAsync(Prefix + key) is { } bytes) return JsonSerializer.Deserialize<TCacheItem>(bytes);
            var item = await factory();
            if (item != null) await cache.SetAsync(Prefix + key, JsonSerializer.SerializeToUtf8Bytes(item));
            return item;
        }
    }
}
