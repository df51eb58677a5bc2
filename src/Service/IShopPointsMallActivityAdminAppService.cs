/*
 * Declares the admin operations on points-mall activities: create, update, detail, status change,
 * a per-activity statistics query and a paged list. Create takes only a request body. Update,
 * status change, detail and statistics all address an existing activity by its Guid id, so that id
 * must first come from creation or from the page list. Results arrive inside ResponseData, and the
 * list also arrives inside ABP's PagedResultDto.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Shop.Service.Dto.Admin;

namespace QuaviNia.XTime.Shop.Service
{
    /// <summary>
    /// Update and status change take the target activity id as a separate argument next to their
    /// request body.
    /// </summary>
    public interface IShopPointsMallActivityAdminAppService: Volo.Abp.Application.Services.IApplicationService
    {
        /// <summary>
        /// 积分商城活动新建修改列表接口
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<GetShopPointsMallActivityPageResponseDto>>> GetShopPointsMallActivityPageAsync(GetShopPointsMallActivityPageRequestDto input);

        /// <summary>
        /// 积分商城活动新建接口
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<CreateShopPointsMallActivityResponseDto>> CreateShopPointsMallActivityAsync(CreateShopPointsMallActivityRequestDto input);

        /// <summary>
        /// 积分商城活动修改
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<UpdateShopPointsMallActivityResponseDto>> UpdateShopPointsMallActivityAsync(Guid id, UpdateShopPointsMallActivityRequestDto input);

        /// <summary>
        /// 获取积分商城活动详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<GetShopPointsMallActivityResponseDto>> GetShopPointsMallActivityAsync(Guid id);

        /// <summary>
        /// 积分商城活动状态修改
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<UpdateShopPointsMallActivityStatusResponseDto>> UpdateShopPointsMallActivityStatusAsync(Guid id, UpdateShopPointsMallActivityStatusRequestDto input);

        /// <summary>
        /// 获取积分商城活动数据统计
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<GetShopPointsMallActivityDataResponseDto>> GetShopPointsMallActivityDataAsync(Guid id);


    }
}
