using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Coupon.Dto.Admin;

namespace QuaviNia.XTime.Shop.Coupon;

/// <summary>
/// 优惠券管理服务接口
/// </summary>
public interface IShopCouponsAdminAppService : IApplicationService
{
    /// <summary>
    /// 分页列表查询优惠券
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    Task<ResponseData<PagedResultDto<GetShopCouponsPageResponseDto>>> GetShopCouponsPageAsync(GetShopCouponsPageRequestDto input);

    /// <summary>
    /// 创建优惠券
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    Task<ResponseData<CreateShopCouponsResponseDto>> CreateShopCouponsAsync(CreateShopCouponsRequestDto input);

    /// <summary>
    /// 更新优惠券
    /// </summary>
    /// <param name="id"></param>
    /// <param name="input"></param>
    /// <returns></returns>
    Task<ResponseData<UpdateShopCouponsResponseDto>> UpdateShopCouponsAsync(Guid id, UpdateShopCouponsRequestDto input);

    /// <summary>
    /// 删除优惠券
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    Task<ResponseData<DeleteShopCouponsResponseDto>> DeleteShopCouponsAsync(Guid id);

    /// <summary>
    /// 查询优惠券详情
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    Task<ResponseData<GetShopCouponsResponseDto>> GetShopCouponsAsync(Guid id);

    /// <summary>
    /// 使用或禁用优惠券
    /// </summary>
    /// <param name="id"></param>
    /// <param name="input"></param>
    /// <returns></returns>
    Task<ResponseData<UpdateShopCouponsStatusResponseDto>> UpdateShopCouponsStatusAsync(Guid id,UpdateShopCouponsStatusRequestDto input);
}
