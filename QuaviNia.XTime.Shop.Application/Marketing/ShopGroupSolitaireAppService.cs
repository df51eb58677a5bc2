/*
 * Lets a signed-in leader manage their own solitaires. Each member except the detail read answers
 * 401 with SignIn when CurrentUser.Id is empty. Update, delete and publish go through
 * ChangeMineAsync. It loads only a row owned by the current user, then runs a delegate that
 * returns either an error message or null, and it saves only when that result is null. FillAsync
 * checks the chosen SKUs and writes the content, for both create and update. The detail shows the
 * user's own solitaire, or any solitaire that is public and enabled.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Common.Enum;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;
using QuaviNia.XTime.Shop.Shop.Dto;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Shop;

/// <summary>
/// 公众号接龙（团长）：登录用户新建、编辑、删除、公开/不公开、分页自己的接龙；详情为自己的或公开且启用的接龙；自己的分销员信息
/// </summary>
public class ShopGroupSolitaireAppService(ShopDbContext dbContext) : ApplicationService, IShopGroupSolitaireAppService
{
    private const string SignIn = "请先登录";

    /// <summary>
    /// A finished task holding null, shared by the delegates that never refuse. Null means "no
    /// error" to ChangeMineAsync.
    /// </summary>
    private static readonly Task<string?> Accepted = Task.FromResult<string?>(null);

    /// <summary>
    /// Passing the user id limits the list to this leader's own solitaires.
    /// </summary>
    public async Task<ResponseData<PagedResultDto<GetShopGroupSolitairePageResponseDto>>> GetShopGroupSolitairePageAsync(GetShopGroupSolitairePageRequestDto input) =>
        CurrentUser.Id is { } userId
            ? await dbContext.GroupSolitairePageAsync(input, userId)
            : ResponseData<PagedResultDto<GetShopGroupSolitairePageResponseDto>>.Fail(SignIn, 401);

    public async Task<ResponseData<CreateShopGroupSolitaireResponseDto>> CreateShopGroupSolitaireAsync(CreateShopGroupSolitaireRequestDto input)
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<CreateShopGroupSolitaireResponseDto>.Fail(SignIn, 401);
        // New solitaires start as Enable. FillAsync never changes Status, so only the admin toggle
        // does.
        var solitaire = new ShopGroupSolitaire
        {
            Id = Guid.NewGuid(), SiteCode = input.SiteCode, UserId = userId, GroupSolitaireType = input.GroupSolitaireType, Status = Status.Enable, CreationTime = DateTime.Now
        };
        // A non-null result is the refusal message. It is returned before the entity is added, so
        // nothing is left tracked.
        if (await FillAsync(solitaire, input.Title, input.Synopsis, input.Images, input.StartTime, input.EndTime, input.SkuIds, input.IsPublic) is { } error)
        {
            return ResponseData<CreateShopGroupSolitaireResponseDto>.Fail(error);
        }

        dbContext.ShopGroupSolitaires.Add(solitaire);
        await dbContext.SaveChangesAsync();
        return ResponseData<CreateShopGroupSolitaireResponseDto>.Success(new CreateShopGroupSolitaireResponseDto { Result = true });
    }

    public async Task<ResponseData<GetShopGroupSolitaireResponseDto>> GetShopGroupSolitaireAsync(Guid id)
    {
        // This read does not require sign-in. Without a user, userId is null, the ownership test
        // matches nothing, and only public, enabled solitaires are found.
        var userId = CurrentUser.Id;
        return await dbContext.GroupSolitaireInfoAsync(await dbContext.ShopGroupSolitaires
            .FirstOrDefaultAsync(s => s.Id == id && (s.UserId == userId || s.IsPublic && s.Status == Status.Enable)));
    }

    /// <summary>
    /// Update replaces the content fields but keeps the owner, site, type, status and creation
    /// time.
    /// </summary>
    public Task<ResponseData<UpdateShopGroupSolitaireResponseDto>> UpdateShopGroupSolitaireAsync(Guid id, UpdateShopGroupSolitaireRequestDto input) =>
        ChangeMineAsync(id, s => FillAsync(s, input.Title, input.Synopsis, input.Images, input.StartTime, input.EndTime, input.SkuIds, input.IsPublic),
            new UpdateShopGroupSolitaireResponseDto { Result = true });

    public Task<ResponseData<DeleteShopGroupSolitaireResponseDto>> DeleteShopGroupSolitaireAsync(Guid id) =>
        ChangeMineAsync(id, s =>
        {
            // Remove only marks the row. ChangeMineAsync saves it because this delegate returns
            // Accepted.
            dbContext.ShopGroupSolitaires.Remove(s);
            return Accepted;
        }, new DeleteShopGroupSolitaireResponseDto { Result = true });

    /// <summary>
    /// 公开或取消公开自己的接龙
    /// </summary>
    public Task<ResponseData<PubilcShopGroupSolitaireResponseDto>> PubilcShopGroupSolitaireAsync(PubilcShopGroupSolitaireRequestDto input) =>
        ChangeMineAsync(input.Id, s =>
        {
            // Only IsPublic changes. Status stays as it is, so a disabled public solitaire is
            // still hidden from other users.
            s.IsPublic = input.IsPublic;
            return Accepted;
        }, new PubilcShopGroupSolitaireResponseDto { Result = true });

    /// <summary>
    /// 当前用户的分销员信息：用户名取已存的用户；在任一站点审核通过且启用即为分销员；推广编码为其邀请码（未生成为空）
    /// </summary>
    public async Task<ResponseData<DistributionUserInfoResponseDto>> DistributionUserInfoAsync()
    {
        if (CurrentUser.Id is not { } userId) return ResponseData<DistributionUserInfoResponseDto>.Fail(SignIn, 401);
        var user = await dbContext.Users.FindAsync(userId);
        // The id from sign-in may have no stored user row, which gives a 404 here.
        if (user == null) return ResponseData<DistributionUserInfoResponseDto>.Fail("用户不存在", 404);

        return ResponseData<DistributionUserInfoResponseDto>.Success(new DistributionUserInfoResponseDto
        {
            UserId = userId, UserName = user.UserName,
            IsDistribution = await dbContext.Distributors.AnyAsync(d => d.UserId == userId && d.ReviewStatus == ReviewStatus.Approved && d.Status == Status.Enable),
            Code = await dbContext.DistributionUserCodes.Where(c => c.UserId == userId).Select(c => c.Code).FirstOrDefaultAsync() ?? ""
        });
    }

    /// <summary>
    /// 改动当前用户自己的接龙并保存；change 答拒绝的提示
    /// </summary>
    private async Task<ResponseData<T>> ChangeMineAsync<T>(Guid id, Func<ShopGroupSolitaire, Task<string?>> change, T result)
    {
        // A missing user ends the call before any lookup runs.
        if (CurrentUser.Id is not { } userId) return ResponseData<T>.Fail(SignIn, 401);
        // Ownership is part of the query, so another user's solitaire gets the same 404 as a
        // missing one.
        var solitaire = await dbContext.ShopGroupSolitaires.FirstOrDefaultAsync(s => s.Id == id && s.UserId == userId);
        if (solitaire == null) return ResponseData<T>.Fail(ShopGroupSolitaireQueries.NotFound, 404);
        // On refusal the method returns before saving. FillAsync checks the SKUs before it assigns
        // anything, so a refused update leaves the entity unchanged.
        if (await change(solitaire) is { } error) return ResponseData<T>.Fail(error);

        // The delegate's changes, or the removal it marked, are written here.
        await dbContext.SaveChangesAsync();
        return ResponseData<T>.Success(result);
    }

    /// <summary>
    /// 填入接龙内容；所选 SKU 须存在，否则答拒绝的提示
    /// </summary>
    private async Task<string?> FillAsync(ShopGroupSolitaire s, string title, string? synopsis, List<string>? images, DateTime start, DateTime end, List<Guid> skuIds, bool isPublic)
    {
        // Duplicates are removed first so that the count check works. For example, [A, A, B]
        // becomes [A, B]; when the database finds 2 rows the check passes, while the raw list of 3
        // would have failed. The stored list keeps the order in which each id first appears.
        var ids = skuIds.Distinct().ToList();
        if (ids.Count == 0) return "请选择商品";
        // Fewer matching rows than distinct ids means at least one id has no SKU.
        if (await dbContext.ShopGoodsSkus.CountAsync(k => ids.Contains(k.Id)) < ids.Count) return "商品SKU不存在";

        (s.Title, s.Synopsis, s.Images, s.StartTime, s.EndTime, s.SkuIds, s.IsPublic) = (title, synopsis, images ?? [], start, end, ids, isPublic);
        // Null tells the caller the input was accepted.
        return null;
    }
}
