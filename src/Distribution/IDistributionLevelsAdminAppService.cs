using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Common;
using QuaviNia.XTime.Shop.Distribution.Dto.Admin;

namespace QuaviNia.XTime.Shop.Distribution
{
    /// <summary>
    /// 分销等级设置相关后台管理
    /// </summary>
    public interface IDistributionLevelsAdminAppService : IApplicationService
    {
        /// <summary>
        /// 获取分销等级列表
        /// <para>GET/manage/distribution/levels</para>
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<GetDistributionLevelPageResponseDto>>> GetDistributionLevelPageAsync(GetDistributionLevelPageRequestDto input);

        /// <summary>
        /// 创建分销等级
        /// <para>POST/manage/distribution/levels</para>
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<CreateDistributionLevelResponseDto>> CreateDistributionLevelAsync(CreateDistributionLevelRequestDto input);

        /// <summary>
        /// 更新分销等级
        /// <para>PUT/manage/distribution/levels/{id}</para>
        /// </summary>
        /// <param name="id"></param>
        Task<ResponseData<UpdateDistributionLevelResponseDto>> UpdateDistributionLevelAsync(Guid id, UpdateDistributionLevelRequestDto input);

        /// <summary>
        /// 删除分销等级
        /// <para>DELETE/manage/distribution/levels/{id}</para>
        /// </summary>
        /// <param name="id"></param>
        Task<ResponseData<DeleteDistributionLevelResponseDto>> DeleteDistributionLevelAsync(Guid id);

        /// <summary>
        /// 查询分销等级
        /// <para>GET/manage/distribution/levels</para>
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<GetDistributionLevelResponseDto>> GetDistributionLevelAsync(Guid id);

        /// <summary>
        /// 更改分销等级状态（启停）
        /// <para>PUT/com/control/manage/distributionLevels/{id}/status</para>
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<UpdateDistributionLevelStatusResponseDto>> UpdateDistributionLevelStatusAsync(Guid id, UpdateDistributionLevelStatusRequestDto input);
    }
}
