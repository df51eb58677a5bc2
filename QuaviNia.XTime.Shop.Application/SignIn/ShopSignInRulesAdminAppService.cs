/*
 * Reads and replaces a site's sign-in rules. Each rule's prize configuration is kept as JSON text,
 * written and read with the Web serializer options, the same options the sign-in service reads it
 * with.
 */
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Service.Dto.Admin;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Service;

/// <summary>
/// 签到规则服务：读取与保存站点的签到策略（天数、是否循环、奖品）
/// </summary>
public class ShopSignInRulesAdminAppService(ShopDbContext dbContext) : ApplicationService, IShopSignInRulesAdminAppService
{
    /// <summary>
    /// Rules come back ordered by Sort with their prize JSON parsed.
    /// </summary>
    public async Task<ResponseData<List<GetSignInRulesResponseDto>>> GetSignInRulesAsync(string SiteCode) =>
        ResponseData<List<GetSignInRulesResponseDto>>.Success((await dbContext.SignInRules.Where(r => r.SiteCode == SiteCode).OrderBy(r => r.Sort).ToListAsync())
            .Select(r => new GetSignInRulesResponseDto
            {
                Id = r.Id, Name = r.Name, Synopsis = r.Synopsis!, Days = r.Days, Sort = r.Sort, IsLoop = r.IsLoop,
                SignInPrizeConfig = JsonSerializer.Deserialize<SignInPrizeConfig>(r.PrizeConfig, JsonSerializerOptions.Web)!
            }).ToList());

    /// <summary>
    /// 保存签到策略：提交的规则整体替换站点原有的规则
    /// </summary>
    public async Task<ResponseData<SignInRulesResponseDto>> SignInRulesAsync(SignInRulesRequestDto input)
    {
        // Existing rules are only marked for deletion; the deletes and inserts reach the database
        // in the one SaveChangesAsync below. An empty list therefore clears the site's rules, and
        // every saved rule gets a new Id.
        dbContext.SignInRules.RemoveRange(dbContext.SignInRules.Where(r => r.SiteCode == input.SiteCode));
        dbContext.SignInRules.AddRange(input.SignInRules.Select(r => new SignInRule
        {
            Id = Guid.NewGuid(), SiteCode = input.SiteCode, Name = r.Name, Synopsis = r.Synopsis, Days = r.Days, Sort = r.Sort, IsLoop = r.IsLoop,
            PrizeConfig = JsonSerializer.Serialize(r.SignInPrizeConfig, JsonSerializerOptions.Web)
        }));
        await dbContext.SaveChangesAsync();
        return ResponseData<SignInRulesResponseDto>.Success(new SignInRulesResponseDto { Result = true });
    }
}
