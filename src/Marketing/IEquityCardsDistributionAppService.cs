using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Marketing.Dto;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 权益卡分销根服务
    /// </summary>
    public interface IEquityCardsDistributionAppService : IApplicationService
    {
        /// <summary>
        /// 权益卡申请根方法
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<EquityCardDistributionCapitalCalResponseDto>> DistributionCapitalCalAsync(Guid userId,string orderNo,Guid recordId,string siteCode);
    }
}
