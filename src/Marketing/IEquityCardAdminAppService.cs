using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ModelBinding;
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
    /// 权益卡相关后台管理
    /// </summary>
    public interface IEquityCardAdminAppService : IApplicationService
    {
        /// <summary>
        /// 创建权益卡
        /// <para>POST/manage/marketing/equityCards</para>
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardsCreateResponseDto>> CreateFunctionAdminAsync(EquityCardsCreateRequestDto input);

        /// <summary>
        /// 编辑权益卡
        /// <para>PUT/manage/marketing/equityCards/{equityCardId}</para>
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardsUpdateResponseDto>> UpdateFunctionAdminAsync(Guid id, EquityCardsUpdateRequestDto input);

        /// <summary>
        /// 禁用、启用权益卡
        /// <para>PUT/com/admin/equityCards/status</para>
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardsUpdateStatusResponseDto>> UpdateEquityCardStatusFunctionAdminAsync(EquityCardsUpdateStatusRequestDto input);

        /// <summary>
        /// 分页查询权益卡 
        /// <para>POST/manage/marketing/equityCards/page</para>
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<EquityCardsPageResponseDto>>> GetPageFunctionAdminAsync(EquityCardsPageRequestDto input);

        /// <summary>
        /// 根据权益卡id查询权益卡详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardsDto>> SelectFunctionAdminAsync([Required] Guid id);

        /// <summary>
        /// 删除权益卡
        /// </summary>
        /// <param name="equityCardId"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardsDeleteResponseDto>> DeleteFunctionAdminAsync(Guid equityCardId);
    }
}
