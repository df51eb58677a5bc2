using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Marketing.Dto;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 权益卡服务
    /// </summary>
    public interface IEquityCardsAppService : IApplicationService
    {
        /// <summary>
        /// 权益卡列表分页
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<EquityCardsPageResponseDto>>> GetPageFunctionAsync(EquityCardsPageRequestDto input);

        /// <summary>
        /// 权益卡列表分页
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<EquityCardsPageResponseDto>>> GetPageFunctionAsyncTest(EquityCardsPageRequestDto input);

        /// <summary>
        ///  权益卡详情
        /// </summary>
        /// <param name="id">权益卡Id</param>
        /// <param name="inviter">邀请人Id</param>
        /// <param name="code">微信code</param>
        /// <returns></returns>
        Task<ResponseData<EquityCardsResponseDto>> SelectAsync(Guid? id,string inviter, string code);
        /// <summary>
        /// 权益卡表详情接口（测试用）
        /// </summary>
        /// <param name="id">权益卡Id</param>
        /// <param name="inviterCode">邀请人WxOpenId</param>
        /// <param name="code">微信code</param>
        /// <returns></returns>
        Task<ResponseData<EquityCardsResponseDto>> SelectAsyncTest([Required] Guid id, string inviterCode,string code);
        /// <summary>
        /// 获取权益卡详情
        /// </summary>
        /// <param name="id"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardsResponseDto>> SelectFunctionAsync(Guid? id, string code);
    }
}
