/*
 * Declares the admin contract for sign-in rules. It reads the rules configured for a site code and
 * submits changes through a single request DTO.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using QuaviNia.XTime.Shop.Service.Dto.Admin;

namespace QuaviNia.XTime.Shop.Service
{
    /// <summary>
    /// The site code on the read is marked [Required], so DataAnnotations-based validation can flag
    /// a call that omits it before the method body runs.
    /// </summary>
    public interface IShopSignInRulesAdminAppService : Volo.Abp.Application.Services.IApplicationService
    {
        /// <summary>
        /// 获取签到
        /// </summary>
        /// <param name="SiteCode"></param>
        /// <returns></returns>
        Task<ResponseData<List<GetSignInRulesResponseDto>>> GetSignInRulesAsync([Required] string SiteCode);

        /// <summary>
        /// 签到策略
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<SignInRulesResponseDto>> SignInRulesAsync(SignInRulesRequestDto input);
    }
}
