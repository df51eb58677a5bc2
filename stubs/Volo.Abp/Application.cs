// ABP 框架替身（stand-in）：Volo.Abp 未在此处的 NuGet 源提供，这里只按调用方写出用到的类型与成员。
namespace Volo.Abp.Application.Dtos
{
    public abstract class EntityDto
    {
    }

    public abstract class EntityDto<TKey> : EntityDto
    {
        public TKey Id { get; set; } = default!;
    }

    /// <summary>
    /// Stands alone here, while ABP's derives from ListResultDto&lt;T&gt;.
    /// </summary>
    public class PagedResultDto<T>
    {
        public PagedResultDto() { }

        public PagedResultDto(long totalCount, IReadOnlyList<T> items)
        {
            TotalCount = totalCount;
            Items = items;
        }

        public long TotalCount { get; set; }

        public IReadOnlyList<T> Items { get; set; } = new List<T>();
    }
}

namespace Volo.Abp.Application.Services
{
    /// <summary>应用服务标记接口：实现它并在模块中注册的服务由自动 API 暴露为 HTTP 接口。</summary>
    public interface IApplicationService { }
}
