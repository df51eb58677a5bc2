using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Common;
using QuaviNia.XTime.Shop.Marketing.CacheItems.Admin;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 分销人员邀请码后台管理相关
    /// </summary>
    public interface IEquityCardDistributionUserCodesAdminAppService : IApplicationService
    {
        /// <summary>
        /// 创建邀请码
        /// </summary>
        /// <param name="userId">分销员ID</param>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionUserCodesDto>> CreateAsync(Guid userId);

        /// <summary>
        /// 根据UserId查询
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionUserCodesDto>> SelectAsync(Guid userId);

        /// <summary>
        /// 根据UserId查询权益卡邀请码
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        Task<EquityCardDistributionUserCodesCacheItems> GetAsync([Required] Guid userId);

        /// <summary>
        /// 根据邀请码查询权益卡邀请码
        /// </summary>
        /// <param name="inviteCode"></param>
        /// <returns></returns>
        Task<EquityCardDistributionUserCodesCacheItems> GetAsync([Required] string inviteCode);
    }
}
