// ABP 框架替身（stand-in）：本地化。资源的文本来自其 JSON 文件（{"culture": "...", "texts": {...}}）。
using System.Text.Json;

namespace Volo.Abp.Localization
{
    public interface ILocalizableString
    {
        /// <summary>
        /// ABP localizes through an IStringLocalizerFactory, not through options.
        /// </summary>
        string Localize(AbpLocalizationOptions options);
    }

    public class LocalizableString : ILocalizableString
    {
        private LocalizableString(Type resourceType, string name)
        {
            ResourceType = resourceType;
            Name = name;
        }

        public Type ResourceType { get; }

        public string Name { get; }

        public static LocalizableString Create<TResource>(string name) => new(typeof(TResource), name);

        public string Localize(AbpLocalizationOptions options) => options.GetText(ResourceType, Name);
    }

    public class AbpLocalizationOptions
    {
        private readonly Dictionary<Type, Dictionary<string, string>> _texts = new();

        /// <summary>以资源类型所在程序集中的嵌入 JSON 文件注册资源。</summary>
        public void AddJson<TResource>(string embeddedFileName)
        {
            var assembly = typeof(TResource).Assembly;
            var resource = assembly.GetManifestResourceNames().Single(n => n.EndsWith(embeddedFileName));
            using var stream = assembly.GetManifestResourceStream(resource)!;
            using var json = JsonDocument.Parse(stream);
            // Culture is ignored and a repeat call replaces the texts; ABP keeps texts per
            // culture.
            _texts[typeof(TResource)] = json.RootElement.GetProperty("texts").EnumerateObject()
                .ToDictionary(p => p.Name, p => p.Value.GetString() ?? p.Name);
        }

        /// <summary>找不到的键原样返回，与 ABP 一致。</summary>
        public string GetText(Type resourceType, string name) =>
            _texts.TryGetValue(resourceType, out var texts) && texts.TryGetValue(name, out var text) ? text : name;
    }
}
