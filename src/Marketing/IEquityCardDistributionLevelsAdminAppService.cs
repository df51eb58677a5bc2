using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Common;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 分销等级设置相关后台管理
    /// </summary>
    public interface IEquityCardDistributionLevelsAdminAppService : IApplicationService
    {
        #region 增删改查

        /// <summary>
        /// 获取平台分销等级配置列表
        /// <para>POST/manage/marketing/equityCards/distributionLevels/page</para>
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<EquityCardDistributionLevelsPageResponseDto>>> GetPageAsync(EquityCardDistributionLevelsPageRequestDto input);

        /// <summary>
        /// 查询平台分销等级配置
        /// <para>GET/manage/marketing/equityCards/distributionLevels/{id}</para>
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionLevelResponseDto>> GetAsync([Required] Guid id);

        /// <summary>
        /// 创建平台分销等级配置
        /// <para>POST/manage/marketing/equityCards/distributionLevels</para>
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardsDistributionLevelCreateResponseDto>> CreateAsync(EquityCardsDistributionLevelCreateRequestDto input);

        /// <summary>
        /// 更新平台分销等级配置
        /// <para>PUT/manage/marketing/equityCards/distributionLevels/{id}</para>
        /// </summary>
        /// <param name="id"></param>
        Task<ResponseData<EquityCardsDistributionLevelUpdateResponseDto>> UpdateAsync(Guid id, EquityCardsDistributionLevelUpdateRequestDto input);

        /// <summary>
        /// 删除平台分销等级配置
        /// <para>DELETE/manage/marketing/equityCards/distributionLevels/{id}</para>
        /// </summary>
        /// <param name="id"></param>
        Task<ResponseData<EquityCardsDistributionLevelDeleteResponseDto>> DeleteAsync(Guid id);
        #endregion

        /// <summary>
        /// 查询分销等级
        /// <para>GET/manage/marketing/equityCards/distributionLevels/name</para>
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionLevelResponseDto>> GetByNameAsync(string name, string siteCode);
    }
}
