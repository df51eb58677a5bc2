using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Common;
using QuaviNia.XTime.Shop.Distribution.Dto;

namespace QuaviNia.XTime.Shop.Distribution
{
    /// <summary>
    /// 分销相关API
    /// </summary>
    public interface IDistributionAppService : IApplicationService
    {
        /// <summary>
        /// 成为分销员 (暂时弃置)
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<CreateUpdateDistributionGroupsUserResponseDto>> CreateAsync(DistributionGroupUserCreateRequestDto input);

        /// <summary>
        /// 分销员详情
        /// </summary>
        Task<ResponseData<DistributionGroupsUserDto>> SelectAsync();
    }
}
