// ABP 框架替身（stand-in）：当前用户。签入替身：不校验令牌，直接取请求头 X-User-Id、X-User-Name、X-User-Phone。
using Microsoft.AspNetCore.Http;

namespace Volo.Abp.Users
{
    /// <summary>
    /// Carries four members, while ABP's ICurrentUser also exposes email, tenant, roles and claim
    /// lookups.
    /// </summary>
    public interface ICurrentUser
    {
        bool IsAuthenticated { get; }

        Guid? Id { get; }

        string? UserName { get; }

        string? PhoneNumber { get; }
    }

    public class HeaderCurrentUser(IHttpContextAccessor accessor) : ICurrentUser
    {
        public const string IdHeader = "X-User-Id";
        public const string NameHeader = "X-User-Name";
        public const string PhoneHeader = "X-User-Phone";

        private string? Header(string name) => accessor.HttpContext?.Request.Headers[name].FirstOrDefault();

        public bool IsAuthenticated => Id.HasValue;

        public Guid? Id => Guid.TryParse(Header(IdHeader), out var id) ? id : null;

        public string? UserName => Header(NameHeader);

        public string? PhoneNumber => Header(PhoneHeader);
    }
}

namespace Volo.Abp.Identity
{
    /// <summary>用户存储；由使用本替身的程序实现（本项目以 ShopDbContext 实现）。</summary>
    public interface IIdentityUserRepository
    {
        Task<IdentityUser?> FindAsync(Guid id);

        Task InsertAsync(IdentityUser user);
    }
}
