/*
 * Declares the distribution commission contract. The user-facing side returns a commission summary
 * and paged order promotion records and promoted members. It also has two back-office operations.
 * The commission calculation takes a time window and a site code and is marked for use by a
 * scheduled job. The rollback takes a list of order goods with a site code and returns a bare Task
 * with no ResponseData, so a failure there can only show up as a faulted task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaviNia.XTime.Shop.Shop.Dto;
using QuaviNia.XTime.Shop.Shop.Dto.ShopDistribution;

namespace QuaviNia.XTime.Shop.Shop
{
    /// <summary>
    /// The calculation window arrives as two DateTime values plus a site code. The interface sets
    /// no rule on the order of those values or on whether the bounds are included, so how they are
    /// treated is decided inside the implementation.
    /// </summary>
    public interface IShopDistributionAppService : Volo.Abp.Application.Services.IApplicationService
    {
        /// <summary>
        /// 获取用户佣金
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<ShopDistributionUserCommissionResponseDto>> GetUserCommissionAsync(ShopDistributionUserCommissionRequestDto input);

        /// <summary>
        /// 获取用户订单推广记录(分页)
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<ShopDistributionOrderPageResponseDto>>> GetShopDistributionOrderPageAsync(ShopDistributionOrderPageRequestDto input);

        /// <summary>
        /// 获取用户推广成员(分页)
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<ShopDistributionMemberPageResponseDto>>> GetShopDistributionMemberPageAsync(ShopDistributionMemberPageRequestDto input);

        /// <summary>
        /// 佣金计算函数（供job调用）
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<ShopDistributionCommissionCalcResultDto>> CommissionCalcFunctionAsync(DateTime beginSearchTime, DateTime endSearchTime, string siteCode);

        /// <summary>
        /// 商城分销佣金回退
        /// </summary>
        /// <returns></returns>
        Task ShopDistributionCommissionRollBackAsync(List<ShopOrderGoodsDto> shopOrderGoodsDtoList, string siteCode);
    }
}
