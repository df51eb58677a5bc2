/*
 * Declares the back-office operations for equity-card promotion: promoters, promotion groups, the
 * users placed in those groups, and a paged view of distribution users. Every method returns a
 * Task. All of them except the Excel export wrap their result in ResponseData; the export returns
 * an IActionResult, so its implementation can send back an MVC result, such as a file, directly.
 * The statistics page and the export take the same EquityCardDistributionStatisticPageRequestDto,
 * so one set of filters drives both the on-screen page and the spreadsheet. Groups are addressed
 * by groupId, group memberships by groupUserId, and promoter status by userId.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Microsoft.AspNetCore.Mvc;
using QuaviNia.XTime.Common;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// Extending IApplicationService puts implementations under ABP's application-service
    /// conventions. Adding a promoter and changing a promoter's status share one response type,
    /// EquityCardDistributionPromoterCreateUpdateResponseDto. Each group and group-user write has
    /// its own response DTO. Group reads come in three shapes.
    /// GetEquityCardDistributionGroupsPageAsync returns a PagedResultDto, and
    /// GetEquityCardDistributionGroupsListAsync returns a plain List of the same
    /// EquityCardDistributionGroupsPageResponseDto rows, filtered by its own list request DTO.
    /// GetEquityCardDistributionGroupsAsync returns a single group's detail for a groupId. The
    /// group-user update takes the groupUserId separately from its request body, as the group
    /// update does with its groupId.
    /// </summary>
    public interface IEquityCardDistributionAdminAppService: IApplicationService
    {
        #region 推广员相关

        /// <summary>
        /// 添加权益卡推广员
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionPromoterCreateUpdateResponseDto>> AddEquityCardDistributionPromoterAsync(EquityCardDistributionPromoterCreateDto input);

        /// <summary>
        /// 禁用/启用权益卡推广员
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionPromoterCreateUpdateResponseDto>> ChangeEquityCardDistributionPromoterStatusAsync(Guid userId, EquityCardDistributionPromoterStatusChangeDto input);

        /// <summary>
        /// 查询权益卡推广统计
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<EquityCardDistributionStatisticPageResponseDto>>> GetEquityCardDistributionStatisticPageAsync(EquityCardDistributionStatisticPageRequestDto input);

        /// <summary>
        /// 权益卡推广统计Excel导出
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<IActionResult> ExcelExportDistributionStatisticAsync(EquityCardDistributionStatisticPageRequestDto input);
        #endregion

        #region 推广组管理相关
        /// <summary>
        /// 创建推广组
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionGroupsCreateResponseDto>> CreateEquityCardDistributionGroupsAsync(EquityCardDistributionGroupsCreateRequestDto input);

        /// <summary>
        /// 更新分销组
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionGroupsUpdateResponseDto>> UpdateEquityCardDistributionGroupsAsync(Guid groupId, EquityCardDistributionGroupsUpdateRequestDto input);

        /// <summary>
        /// 删除分销组
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionGroupsDeleteResponseDto>> DeleteEquityCardDistributionGroupsAsync(Guid groupId);

        /// <summary>
        /// 分页查询分销组
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<EquityCardDistributionGroupsPageResponseDto>>> GetEquityCardDistributionGroupsPageAsync(EquityCardDistributionGroupsPageRequestDto input);

        /// <summary>
        /// 查询所有分销组
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<List<EquityCardDistributionGroupsPageResponseDto>>> GetEquityCardDistributionGroupsListAsync(EquityCardDistributionGroupsListRequestDto input);

        /// <summary>
        /// 分销组的详情
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionGroupsResponseDto>> GetEquityCardDistributionGroupsAsync(Guid groupId);
        #endregion

        #region 分销组用户管理相关

        /// <summary>
        /// 创建分销组用户
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionGroupsUserCreateResponseDto>> CreateEquityCardDistributionGroupsUserAsync(EquityCardDistributionGroupsUserCreateRequestDto input);

        /// <summary>
        /// 删除分销组用户
        /// </summary>
        /// <param name="groupUserId"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionGroupsUserDeleteResponseDto>> DeleteEquityCardDistributionGroupsUserAsync(Guid groupUserId);

        /// <summary>
        /// 更新分销组用户
        /// </summary>
        /// <param name="groupUserId"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionGroupsUserUpdateResponseDto>> UpdateEquityCardDistributionGroupsUserAsync(Guid groupUserId, EquityCardDistributionGroupsUserUpdateRequestDto input);

        /// <summary>
        ///  分页查询分销组用户
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<EquityCardDistributionGroupsUserPageResponseDto>>> GetEquityCardDistributionGroupsUserPageAsync(EquityCardDistributionGroupsUserPageRequestDto input);
        #endregion

        #region 分销用户管理相关

        /// <summary>
        /// 分页查询权益卡分销用户
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<EquityCardDistributionUserPageResponseDto>>> GetEquityCardDistributionUserPageAsync(EquityCardDistributionUserPageRequestDto input);
        #endregion

    }
}
