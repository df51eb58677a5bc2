using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaviNia.XTime.Shop.Shop.Dto.LinkedMall;

namespace QuaviNia.XTime.Shop.Shop
{
    /// <summary>
    /// Distribution orders through LinkedMall, plus division lookup. Several methods return Object,
    /// so callers must know the runtime shape of the data. Refund init reuses the after-sales
    /// reason DTO. Confirm-disburse is keyed by the distribution trade id as a string.
    /// </summary>
    public interface IShopLinkedMallAppService:Volo.Abp.Application.Services.IApplicationService
    {
        /// <summary>
        /// 通过父级code查询省市列表
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        Task<ResponseData<Object>> QueryChildDivisionCodeByIdAsync(string code);
        /// <summary>
        /// 创建由代订单带跳转
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<String>> RenderDistributionOrderAsync(CreateDistributionOrderRequestDto input);

        /// <summary>
        /// 通过接口创建由代订单
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<String>> ApplyCreateDistributionOrderAsync(CreateDistributionOrderRequestDto input);

        /// <summary>
        /// 由代单确认出款
        /// </summary>
        /// <param name="DistributionTradeId"></param>
        /// <returns></returns>
        Task<ResponseData<String>> ConfirmDisburse4DistributionAsync(String DistributionTradeId);

        /// <summary>
        /// 由代单初始化申请退款
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<List<QuaviNia.XTime.Shop.Shop.Dto.ShopAfterSalesOrder.AfterSalesReasonResponseDto>>> InitApplyRefund4DistributionAsync(QuaviNia.XTime.Shop.Shop.Dto.LinkedMall.InitApplyRefund4DistributionRequestDto input);

        /// <summary>
        /// 由代单申请退款
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<String>> ApplyRefund4DistributionAsync(ApplyRefund4DistributionRequestDto input);

        /// <summary>
        /// 由代单取消申请退款
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<String>> CancelRefund4DistributionAsync(CancelRefund4DistributionRequestDto input);

        /// <summary>
        /// 由代单提交退货物流
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<String>> SubmitReturnGoodLogistics4DistributionAsync(SubmitReturnGoodLogistics4DistributionRequestDto input);

        /// <summary>
        /// 查询由代订单列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<Object>> QueryOrderList4DistributionAsync(QueryOrderList4DistributionRequestDto input);

    }
}
