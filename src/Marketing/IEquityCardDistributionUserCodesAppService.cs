using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Common;
using QuaviNia.XTime.Shop.Marketing.Dto;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 分销人员邀请码相关
    /// </summary>
    public interface IEquityCardDistributionUserCodesAppService : IApplicationService
    {
        /// <summary>
        /// 创建邀请码
        /// </summary>
        /// <param name="userId">分销员ID</param>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionUserCodesDto>> CreateAsync(Guid userId);

        /// <summary>
        /// 查询邀请码
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionUserCodesDto>> SelectAsync();

        /// <summary>
        /// 根据UserId查询邀请码
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionUserCodesDto>> GetByUserIdAsync(Guid userId);
    }
}
