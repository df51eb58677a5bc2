/*
 * Issues and reads per-user invitation codes. CreateFunctionAsync takes the user id as a
 * parameter, not from the signed-in user, and refuses a second code for that user. It then draws
 * random 8-character hex strings until it finds one that is not already stored. SelectAsync
 * returns the signed-in user's code. Codes carry no site, so JoinAsync in the relationship service
 * accepts the same code on any site while it is enabled.
 */
using System.Security.Cryptography;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Shop.Distribution.Dto;
using QuaviNia.XTime.Shop.Domain;
using QuaviNia.XTime.Shop.EntityFrameworkCore;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Shop.Distribution;

/// <summary>
/// 邀请码：每个用户一个唯一的邀请码（生成一次、查看自己的）
/// </summary>
public class DistributionUserCodesAppService(ShopDbContext dbContext) : ApplicationService, IDistributionUserCodesAppService
{
    public async Task<ResponseData<DistributionUserCodesDto>> SelectAsync()
    {
        if (CurrentUser.Id is not { } userId)
        {
            return ResponseData<DistributionUserCodesDto>.Fail(DistributionAppService.SignInFirst, 401);
        }

        // The code is returned with its stored status, so a disabled code is still shown here.
        var code = await dbContext.DistributionUserCodes.FirstOrDefaultAsync(c => c.UserId == userId);
        return code == null
            ? ResponseData<DistributionUserCodesDto>.Fail("邀请码不存在", 404)
            : ResponseData<DistributionUserCodesDto>.Success(new DistributionUserCodesDto { UserId = code.UserId, Code = code.Code, Status = code.Status });
    }

    public async Task<ResponseData<CreateUpdateDistributionUserCodeResponseDto>> CreateFunctionAsync(Guid userId)
    {
        if (await dbContext.DistributionUserCodes.AnyAsync(c => c.UserId == userId))
        {
            return ResponseData<CreateUpdateDistributionUserCodeResponseDto>.Fail("邀请码已生成", 400);
        }

        string code;
        // GetHexString(8) gives 8 hex characters, so 16^8, about 4.3 billion, possible codes; a
        // draw that matches a stored code is redrawn.
        do code = RandomNumberGenerator.GetHexString(8);
        while (await dbContext.DistributionUserCodes.AnyAsync(c => c.Code == code));
        dbContext.DistributionUserCodes.Add(new DistributionUserCode
        {
            Id = Guid.NewGuid(), UserId = userId, Code = code, Status = Status.Enable, CreationTime = DateTime.Now
        });
        await dbContext.SaveChangesAsync();
        return ResponseData<CreateUpdateDistributionUserCodeResponseDto>.Success(new CreateUpdateDistributionUserCodeResponseDto { Result = true });
    }
}
