/*
 * Declares the app-facing coupon contract. It finds the coupons offered for goods SKUs, lets a
 * user claim a coupon, pages through the user's own coupons, and narrows those down to the coupons
 * that apply to given SKU ids. The two SKU-based queries return plain lists. Only the user's own
 * coupon list is paged, through ABP's PagedResultDto.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaviNia.XTime.Shop.Shop.Dto;

namespace QuaviNia.XTime.Shop.Shop
{
    /// <summary>
    /// All four results come wrapped in ResponseData, so a caller checks that envelope before
    /// reading the list, the page or the claim result.
    /// </summary>
    public interface IShopCouponsAppService : Volo.Abp.Application.Services.IApplicationService
    {
        /// <summary>
        /// app列表（获取根据商品sku可用优惠券）
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<List<GetShopCouponsByGoodsSkuResponseDto>>> GetShopCouponsByGoodsSkuAsync(GetShopCouponsByGoodsSkuRequestDto input);

        /// <summary>
        /// 用户领取优惠券
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<ShopCouponsReceiveResponseDto>> ShopCouponsReceiveAsync(ShopCouponsReceiveRequestDto input);

        /// <summary>
        /// app列表（用户优惠券列表）
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<GetUserShopCouponsResponseDto>>> GetUserShopCouponsAsync(GetUserShopCouponsRequestDto input);

        /// <summary>
        /// app列表（根据商品skuId适用优惠券筛选可用优惠券）
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<List<GetUserCanUseShopCouponsResponseDto>>> GetUserCanUseShopCouponsAsync(GetUserCanUseShopCouponsRequestDto input);
    }
}
