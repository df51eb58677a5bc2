/*
 * Declares the app-side daily sign-in contract: signing in, reading a summary for a site, listing
 * a month's sign-ins and making up a missed sign-in. Signing in returns a list of results rather
 * than a single one. The summary read is keyed only by a site code marked [Required].
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using QuaviNia.XTime.Shop.Shop.Dto.ShopSignIn;

namespace QuaviNia.XTime.Shop.Shop
{
    /// <summary>
    /// The [Required] site code on GetSignInfoAsync is checked by DataAnnotations-based validation,
    /// so a call without it is rejected as invalid input.
    /// </summary>
    public interface IShopSignInAppService:Volo.Abp.Application.Services.IApplicationService
    {
        /// <summary>
        /// 签到
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<List<ShopSignInResponseDto>>> ShopSignInAsync(ShopSignInRequestDto input);

        /// <summary>
        /// 获取签到信息
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<GetSignInfoResponseDto>> GetSignInfoAsync([Required] string SiteCode);

        /// <summary>
        /// 获取月签到
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<List<GetMonthSignInResponseDto>>> GetMonthSignInAsync(GetMonthSignInRequestDto input);

        /// <summary>
        /// 补签
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<SupplementSignInResponseDto>> SupplementSignInAsync(SupplementSignInRequestDto input);
    }
}
