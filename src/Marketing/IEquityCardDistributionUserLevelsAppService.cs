/*
 * Declares one asynchronous lookup that, given a userId, returns that user's equity-card
 * distribution level settings as an EquityCardDistributionUserLevelsDto wrapped in ResponseData,
 * without paging or filters.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Common;
using QuaviNia.XTime.Shop.Marketing.Dto;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;

namespace QuaviNia.XTime.Shop.Marketing
{
    public interface IEquityCardDistributionUserLevelsAppService : IApplicationService
    {
        /// <summary>
        /// 获取等级配置信息
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionUserLevelsDto>> GetByUserIdAsync(Guid userId);
    }
}
