/*
 * Declares the service contract for equity-card distribution relationships: paged relationship
 * listings, per-card user statistics, relationship level and friend queries, a level-detail lookup
 * and creating a relationship. Every method is asynchronous and wraps its result in ResponseData,
 * and the list queries return an ABP PagedResultDto. GetPageAsync and SelectAsync are overloaded,
 * so the argument type decides which query runs. The interface requires no order of calls between
 * its methods.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Distribution.Dto;
using QuaviNia.XTime.Shop.Marketing.Dto;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// Callers choose among the two GetPageAsync and three SelectAsync overloads only by argument
    /// type: a bare Guid gives the card statistics, and each request DTO gives its own paged
    /// listing. SelectLevelDetailAsync marks its id [Required], and the "{0}" in the message is
    /// filled with the member name.
    /// </summary>
    public interface IEquityCardDistributionUserRelationshipAppService: IApplicationService
    {
        /// <summary>
        /// 【B 端】列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>

        Task<ResponseData<PagedResultDto<DistributionUserRelationshipPageResponseDto>>> GetPageAsync(DistributionUserRelationshipPageRequestDto input);

        ///<summary>
        ///分享卡人数统计
        ///</summary>
        ///<param name="equityCardId"></param>
        ///<returns></returns>
        Task<ResponseData<EquityCardUserStatisticsInfoDto>> SelectAsync(Guid equityCardId);
        /// <summary>
        /// 分享卡人数统计(会员)
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<EquityCardUserStatisticsInfoPageResponseDto>>> GetPageAsync(EquityCardUserStatisticsInfoPageRequestDto input);

        ///<summary>
        /// 获取权益卡分销关系层级
        ///</summary>
        ///<param name="input"></param>
        ///<returns></returns>
        Task<ResponseData<PagedResultDto<EquityCardDistributionUserRelationshipDetailPageResponseDto>>> SelectAsync(EquityCardDistributionUserRelationshipDetailRequestDto input);

        ///<summary>
        /// 获取权益卡分销关系朋友
        ///</summary>
        ///<param name="input"></param>
        ///<returns></returns>
        Task<ResponseData<PagedResultDto<EquityCardDistributionUserRelationshipFriendPageResponseDto>>> SelectAsync(EquityCardDistributionUserRelationshipFriendRequestDto input);

        /// <summary>
        /// 获取权益卡分销层级详情页信息
        /// </summary>
        /// <param name="equityCardId"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardUserLevelDetailInfoDto>> SelectLevelDetailAsync([Required(ErrorMessage = "{0}不能为空。")] Guid equityCardId);

        /// <summary>
        /// 创建权益卡分销关系
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<DistributionUserRelationshipCreateResponseDto>> CreateAsync(DistributionUserRelationshipCreateRequestDto input);
    }
}
