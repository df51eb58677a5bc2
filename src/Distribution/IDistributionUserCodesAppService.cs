using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Common;
using QuaviNia.XTime.Shop.Distribution.Dto;

namespace QuaviNia.XTime.Shop.Distribution
{
    /// <summary>
    /// 分销相关 用户通过邀请码成为下级
    /// </summary>
    public interface IDistributionUserCodesAppService : IApplicationService
    {
        /// <summary>
        /// 我的邀请码信息
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<DistributionUserCodesDto>> SelectAsync();

        /// <summary>
        /// 生成邀请码
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        Task<ResponseData<CreateUpdateDistributionUserCodeResponseDto>> CreateFunctionAsync(Guid userId);
    }

}
