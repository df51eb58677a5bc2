using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Common;
using QuaviNia.XTime.Shop.Marketing.Dto;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 分销等级设置相关
    /// </summary>
    public interface IEquityCardDistributionLevelsAppService : IApplicationService
    {
        /// <summary>
        /// 根据ID查询等级表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionLevelDto>> GetByIdAsync(Guid id);

        /// <summary>
        /// 根据名称查询等级表
        /// </summary>
        /// <param name="name"></param>
        /// <param name="siteCode">站点编号（等级名称在站点下唯一）</param>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionLevelDto>> GetByNameAsync(string name, string siteCode);
    }
}
