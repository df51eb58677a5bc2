// ABP 框架替身（stand-in）：缓存名称特性。
namespace Volo.Abp.Caching
{
    [AttributeUsage(AttributeTargets.Class)]
    public class CacheNameAttribute : Attribute
    {
        public CacheNameAttribute(string name) => Name = name;

        public string Name { get; }
    }
}
