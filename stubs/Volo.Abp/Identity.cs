// ABP 框架替身（stand-in）：登录用户。签入替身首次见到某用户时按请求头存下一条 IdentityUser。
namespace Volo.Abp.Identity
{
    /// <summary>
    /// ABP's IdentityUser derives from FullAuditedAggregateRoot, not Entity.
    /// </summary>
    public class IdentityUser : Volo.Abp.Domain.Entities.Entity<Guid>
    {
        public string UserName { get; set; } = "";
        public string? Name { get; set; }
        public string? PhoneNumber { get; set; }
    }
}
