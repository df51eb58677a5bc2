using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Marketing.Dto.Admin;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 权益卡服务
    /// </summary>
    public interface IEquityCardsAdminAppService : IApplicationService
    {
        /// <summary>
        /// 权益卡列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Volo.Abp.Application.Dtos.PagedResultDto<GetEquityListResponseDto>>> GetEquityPageAsync(GetEquityListRequestDto input);

        /// <summary>
        /// 创建权益卡
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<CreateEquityResponseDto>> CreateEquityAsync(CreateEquityRequestDto input);

        /// <summary>
        ///  编辑权益卡
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<UpdateEquityResponseDto>> UpdateEquityAsync(Guid id, UpdateEquityRequestDto input);

        /// <summary>
        ///  删除权益卡
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<DeleteEquityResponseDto>> DeleteEquityAsync(Guid id);

        /// <summary>
        ///  根据Id获取权益卡
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<GetEquityResponseDto>> GetEquityAsync(Guid id);
    }
}
