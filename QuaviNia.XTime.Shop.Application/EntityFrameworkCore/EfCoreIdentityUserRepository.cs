/*
 * Wraps ShopDbContext.Users: FindAsync looks up by primary key and returns null when absent, while
 * InsertAsync adds the user and saves immediately.
 */
using Volo.Abp.Identity;

namespace QuaviNia.XTime.Shop.EntityFrameworkCore;

/// <summary>
/// 用户存储，供签入替身写入首次见到的用户
/// </summary>
public class EfCoreIdentityUserRepository(ShopDbContext dbContext) : IIdentityUserRepository
{
    public async Task<IdentityUser?> FindAsync(Guid id) => await dbContext.Users.FindAsync(id);

    public async Task InsertAsync(IdentityUser user)
    {
        dbContext.Users.Add(user);
        await dbContext.SaveChangesAsync();
    }
}
