using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Service.Dto.Admin;

namespace QuaviNia.XTime.Shop.Service
{
    /// <summary>
    /// Enterprise account operations against the BaoFu payment library. OpenNotifyAsync takes the
    /// register id as a string and returns a bare Task with no ResponseData. QueryAsync takes it as
    /// a Guid, so callers convert between the two forms. Query and modify return the payment
    /// library's DTOs directly.
    /// </summary>
    public interface IBfAccountAdminService : IApplicationService
    {
        /// <summary>
        /// 开户（企业）
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<BfAccountCreateResponseDto>> OpenAsync(BfAccountCreateRequestDto input);

        /// <summary>
        /// 开户回调处理
        /// </summary>
        /// <param name="registerId"></param>
        /// <returns></returns>
        Task OpenNotifyAsync(string registerId);

        /// <summary>
        /// 开户查询（企业）
        /// </summary>
        /// <param name="registerId"></param>
        /// <returns></returns>
        Task<ResponseData<QuaviNia.BaoFu.Payment.Dtos.CreateAccountQueryResponseDto>> QueryAsync(Guid registerId);

        /// <summary>
        /// 修改（企业）
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<QuaviNia.BaoFu.Payment.Dtos.AccountModifyResponseDto>> ModifyAsync(BfAccountModifyRequestDto input);


        /// <summary>
        /// 获取入网状态(管理端)
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<BfAccountCreatePageResponseDto>>> GetPageAsync(BfAccountCreatePageRequestDto input);

    }
}
