using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Distribution.Dto.Admin;
using QuaviNia.XTime.Common;
using Volo.Abp.Application.Dtos;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Distribution
{
    /// <summary>
    /// 分销相关后台管理API
    /// </summary>
    public interface IDistributionAdminAppService : IApplicationService
    {
        #region 分销分组用户管理 manage/distribution/groups/user
        /// <summary>
        /// 分页查询分销分组下用户数据
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<DistributionGroupsUserPageResponseDto>>> GetDistributionGroupsUserPageAsync(DistributionGroupsUserPageRequestDto input);

        /// <summary>
        /// 禁用、启用分销员
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<CreateUpdateDistributionGroupsUserResponseDto>> UpdateStatusAsync(DistributionGroupsUserUpdateStatusDto input);

        /// <summary>
        /// 成为分销员、撤销分销员 审核
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<CreateUpdateDistributionGroupsUserResponseDto>> UpdateReviewStatusAsync(DistributionGroupsUserUpdateReviewStatusDto input);

        /// <summary>
        /// 编辑分销员等级
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<CreateUpdateDistributionGroupsUserResponseDto>> UpdateAsync(DistributionGroupsUserUpdateDto input);

        /// <summary>
        /// 分销员详情
        /// <para>GET/manage/distribution/groups/user/{id}</para>
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<DistributionGroupsUserDto>> SelectAsync(Guid id);
        #endregion 

        #region 分销等级 

        /// <summary>
        /// 分销等级分页查询
        /// <para>POST/com/admin/distribution/groups/page</para>
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<DistributionGroupsPageResponseDto>>> GetDistributionGroupsPageAsync(DistributionGroupsPageRequestDto input);

        /// <summary>
        /// 创建分销等级
        /// </summary>
        Task<ResponseData<CreateUpdateDistributionGroupsResponseDto>> CreateAsync(DistributionGroupCreateRequestDto input);

        /// <summary>
        /// 更新分销等级
        /// <para>PUT/manage/distribution/groups/{groupId}</para>
        /// </summary>
        Task<ResponseData<CreateUpdateDistributionGroupsResponseDto>> UpdateDistributionGroupsAsync(Guid groupId, DistributionGroupsUpdateRequestDto input);

        /// <summary>
        /// 删除分销等级
        /// <para>DELETE/manage/distribution/groups/{groupId}</para>
        /// </summary>
        /// <param name="groupId"></param>
        Task<ResponseData<CreateUpdateDistributionGroupsResponseDto>> DeleteDistributionGroupsAsync(Guid groupId);

        /// <summary>
        /// 分页查询分销用户统计信息
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<DistributionUserStatisticsPageResponseDto>>> GetDistributionUserStatiticsInfoPageAsync(DistributionUserStatiticsInfoPageRequestDto input);

        /// <summary>
        /// 查询分销用户统计信息
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<DistributionUserStatisticsDto>> SelectStatisticsAsync(Guid id);

        /// <summary>
        /// 导出分销用户统计信息
        /// </summary>
        /// <returns></returns>
        Task<IActionResult> DistributionUserStatisticsExportAsync(DistributionUserStatiticsInfoPageRequestDto input);
        #endregion

    }
}
