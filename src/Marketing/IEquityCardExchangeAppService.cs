using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Marketing.Dto;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 权益卡兑换
    /// </summary>
    public interface IEquityCardExchangeAppService : IApplicationService
    {
        /// <summary>
        /// 权益卡兑换
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardExchangeResponseDto>> EquityCardExchangeFunctionAsync(EquityCardExchangeRequestDto input);
    }
}
