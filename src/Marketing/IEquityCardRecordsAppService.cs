using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Marketing.Dto;
using QuaviNia.XTime.Shop.Shop.Dto;
using QuaviNia.XTime.Shop.Shop.Dto.ShopOrder;
using QuaviNia.XTime.Shop.User.Dto;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 会员记录
    /// </summary>
    public interface IEquityCardRecordsAppService : IApplicationService
    {
        /// <summary>
        /// 会员记录创建
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardRecordsCreateUpdateResponseDto>> CreateEquityCardRecordsFunctionAsync(EquityCardRecordsCreateDto input);
        /// <summary>
        /// 会员记录最新记录
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardRecordsDto>> GetLatestRecordFunctionAsync(EquityCardRecordsLatestRequestDto input);
        /// <summary>
        /// 下单支付
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<OrderPayResponseDto>> CreateOrderFunctionAsync(EquityCardOrderCreateDto input);

        /// <summary>
        /// 支付之后回调方法
        /// </summary>
        /// <param name="appId"></param>
        /// <param name="input">宝付的支付通知</param>
        /// <returns></returns>
        Task<OrderPayCallbackResponseDto> OrderPayCallbackFunctionAsync(Guid appId, ShopOrderPayBfCallBackRequestDto input);
        /// <summary>
        /// 会员记录详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardRecordsDto>> GetEquityCardRecordFunctionAsync(Guid id);
        /// <summary>
        /// 会员记录更新
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardRecordsCreateUpdateResponseDto>> UpdateEquityCardRecordsFunctionAsync(EquityCardRecordsUpdateDto input);
        /// <summary>
        /// 购卡后试算开通金额
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<EquityCardPriceCalculateResponseDto>> EquityCardPriceCalculateFunctionAsync(EquityCardPriceCalculateDto input);
        /// <summary>
        /// Looks up a record by its own id and returns the same shape as
        /// GetEquityCardRecordFunctionAsync. Callers can swap between the two without remapping.
        /// </summary>
        Task<ResponseData<EquityCardRecordsDto>> GetByIdAsync(Guid id);
        /// <summary>
        /// Keyed by user id, not record id. It returns a list, so a user holding several cards
        /// yields several entries. It returns UserEquityCardsDto, unlike the record-shaped members
        /// above.
        /// </summary>
        Task<ResponseData<List<UserEquityCardsDto>>> GetRecordFunctionAsync(Guid userId);
    }
}
