/*
 * Serves one activity page to the storefront, and only when its status is Enable. A disabled page
 * and a missing page get the same 404 with the admin NotFound message, so a caller cannot tell the
 * two cases apart.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Marketing.Dto.Public;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Marketing;

/// <summary>
/// 活动页服务（前台）：只展示启用的活动页
/// </summary>
public class ShopActivityPagePublicAppService(ShopDbContext dbContext) : ApplicationService, IShopActivityPagePublicAppService
{
    public async Task<ResponseData<GetShopActivityPageInfoResponseDto>> GetShopActivityPageInfoAsync(Guid id)
    {
        // The status condition is part of the lookup itself, so a disabled page is never loaded.
        var p = await dbContext.ShopActivityPages.FirstOrDefaultAsync(x => x.Id == id && x.Status == Status.Enable);
        return p == null
            ? ResponseData<GetShopActivityPageInfoResponseDto>.Fail(ShopActivityPageAdminAppService.NotFound, 404)
            : ResponseData<GetShopActivityPageInfoResponseDto>.Success(new GetShopActivityPageInfoResponseDto
            {
                Id = p.Id, Name = p.Name, Thumb = p.Thumb, Synopsis = p.Synopsis, Code = p.Code, Config = p.Config, Status = p.Status, Type = p.Type, Sort = p.Sort
            });
    }
}
