/*
 * Declares the admin contract for equity-card exchange activities: create, edit, paged listing,
 * detail, delete and export of exchange codes. Create, edit and delete all return
 * EquityCardExchangeCreateUpdateResponseDto. Every method except export wraps its result in
 * ResponseData. Export returns an MVC IActionResult instead, which is why Microsoft.AspNetCore.Mvc
 * is imported.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// Edit, detail and delete find the activity by a separate Guid id. Edit also takes a separate
    /// DTO that holds the changes.
    /// </summary>
    public interface IEquityCardExchangeAdminAppService : IApplicationService
    {
        /// <summary>
        /// 权益卡兑换活动创建
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardExchangeCreateUpdateResponseDto>> AddEquityCardExchangeFunctionAsync(EquityCardExchangeCreateDto input);
        /// <summary>
        /// 权益卡兑换活动编辑
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardExchangeCreateUpdateResponseDto>> UpdateEquityCardExchangeFunctionAsync(Guid id, EquityCardExchangeUpdateDto input);
        /// <summary>
        /// 权益卡兑换活动列表
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<EquityCardExchangePageResponseDto>>> GetEquityCardExchangePageFunctionAsync(EquityCardExchangePageRequestDto input);
        /// <summary>
        /// 权益卡兑换活动详情
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<EquityCardExchangeDto>> GetEquityCardExchangeInfoFunctionAsync(Guid id);
        /// <summary>
        /// 权益卡兑换活动删除
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<EquityCardExchangeCreateUpdateResponseDto>> DeleteEquityCardExchangeFunctionAsync(Guid id);
        /// <summary>
        /// 权益卡兑换码导出
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<IActionResult> EquityCardExchangeExportFunctionAsync(EquityCardExchangeExportRequestDto input);
    }
}
