using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 会员记录
    /// </summary>
    public interface IEquityCardRecordAdminAppService : IApplicationService
    {
        /// <summary>
        /// 会员记录列表
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<EquityCardRecordsPageResponseDto>>> GetPageFunctionAdminAsync(EquityCardRecordsPageRequestDto input);
        /// <summary>
        /// 会员记录详情
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<EquityCardRecordsDto>> GetEquityCardRecordFunctionAsync(Guid id);

        /// <summary>
        /// 会员记录编辑
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardRecordsCreateUpdateResponseDto>> UpdateAdminEquityCardRecordsFunctionAsync(EquityCardRecordsUpdateDto input);

        /// <summary>
        /// 会员记录导出
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<IActionResult> EquityCardRecordExportFunctionAsync(EquityCardRecordsPageRequestDto input);

        /// <summary>
        /// 会员记录导出
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<IActionResult> EquityCardRecordExportListFunctionAsync(EquityCardRecordsPageRequestDto input);
    }
}
