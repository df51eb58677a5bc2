// ABP 框架替身（stand-in）：实体基类。
namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity<TKey>
    {
        /// <summary>
        /// Public setter here; ABP's Entity has a protected one.
        /// </summary>
        public virtual TKey Id { get; set; } = default!;
    }
}
