using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Common;
using QuaviNia.XTime.Shop.Distribution.Dto;

namespace QuaviNia.XTime.Shop.Distribution
{
    /// <summary>
    /// 分销员关系 相关API
    /// </summary>
    public interface IDistributionUserRelationshipAppService : IApplicationService
    {
        /// <summary>
        /// 根据userId查询直属下级关系列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<DistributionUserRelationshipPageResponseDto>>> GetPageAsync(DistributionUserRelationshipPageRequestDto input);

        /// <summary>
        /// 通过邀请码 添加上级
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<DistributionUserRelationshipCreateResponseDto>> CreateUserRelationshipAsync(CreateUserRelationshipRequestDto input);

        /// <summary>
        /// 添加上级 临时性
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<DistributionUserRelationshipCreateResponseDto>> CreateFunctionAsync(DistributionUserRelationshipCreateRequestDto input);
    }
}
