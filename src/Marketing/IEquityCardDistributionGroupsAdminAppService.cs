using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Common;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// Read-only lookups of groups and group membership. GetListAsync resolves many users in one
    /// call. The two GetUserGroupsAsync overloads differ only in how many Guid arguments they take.
    /// A further single-Guid lookup, such as by user id, cannot be another GetUserGroupsAsync
    /// overload because its signature would clash, which is why GetUserGroupsByUserIdAsync has its
    /// own name.
    /// </summary>
    public interface IEquityCardDistributionGroupsAdminAppService : IApplicationService
    {
        #region 分销组相关

        /// <summary>
        /// 根据ID查询分销组信息
        /// </summary>
        /// <param name="id">分销组ID</param>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionGroupsResponseDto>> GetAsync(Guid id);

        #endregion

        #region 分销组用户相关

        /// <summary>
        /// 查询分组用户数量
        /// </summary>
        /// <param name="groupId">分组ID</param>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionUserGroupsCountResponseDto>> GetUserCountAsync(Guid groupId);

        /// <summary>
        /// 根据用户ID列表查询分销组信息
        /// </summary>
        /// <param name="userIds">用户ID列表</param>
        /// <returns></returns>
        Task<ResponseData<List<EquityCardDistributionUserGroupsDto>>> GetListAsync(List<Guid> userIds);

        /// <summary>
        /// 根据分组用户Id查询分销组信息
        /// </summary>
        /// <param name="groupUserId">分组用户ID</param>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionUserGroupsDto>> GetUserGroupsAsync(Guid groupUserId);

        /// <summary>
        /// 根据分组用户Id查询分销组信息
        /// </summary>
        /// <param name="groupUserId">分组用户ID</param>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionUserGroupsDto>> GetUserGroupsAsync(Guid groupUserId, Guid userId);

        /// <summary>
        /// 根据用户Id查询分销组信息
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionUserGroupsDto>> GetUserGroupsByUserIdAsync(Guid userId);
        #endregion

    }
}
