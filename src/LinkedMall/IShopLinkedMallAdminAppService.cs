using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Common;
using QuaviNia.XTime.Shop.LinkedMall.Dto.Admin;

namespace QuaviNia.XTime.Shop.LinkedMall
{
    /// <summary>
    /// 天猫奢品分销相关API
    /// </summary>
    public interface IShopLinkedMallAdminAppService : IApplicationService
    {
        /// <summary>
        /// 订单信息回写
        /// 在天猫奢品系统中的所有交易均成功后，可调用此接口回写订单供统计
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<DistributionResponseDto> SyncDistributionOrderInfoAsync(SyncDistributionOrderInfoRequestDto input);

        /// <summary>
        /// 物流信息回写
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<DistributionResponseDto> SyncDistributionLogisticsInfoAsync(SyncDistributionLogisticsInfoRequestDto input);

        /// <summary>
        /// 退款退货单信息回写
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<DistributionResponseDto> SyncDistributionRefundInfoAsync(SyncDistributionRefundInfoRequestDto input);

        /// <summary>
        /// 同步分销状态
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<DistributionResponseDto> SyncDistributionStatusAsync(SyncDistributionStatusRequestDto input);

        /// <summary>
        /// 分销SKU变更通知
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<DistributionResponseDto> DistributionItemChangeNotifyAsync(DistributionItemChangeNotifyRequestDto input);

        /// <summary>
        /// 查询分销账单
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<string>>> QueryDistributionBillDetailAsync(DistributionBillDetailRequestDto input);
        /// <summary>
        /// 缓存分页查询
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<object>>> GetListDistributionItemWithoutCacheAsync(GetListDistributionItemWithoutCacheRequestDto input);
        /// <summary>
        /// Unlike the Sync members, which return DistributionResponseDto, this call and the goods
        /// detail lookup below wrap an untyped object in ResponseData. The interface therefore
        /// fixes no shape for the category data. Callers must read the payload at runtime. A change
        /// in what the implementation puts there will not show up as a compile error in any caller.
        /// </summary>
        Task<ResponseData<object>> GetMallCategoryListAsync();

        /// <summary>
        /// 查询LM商品详情
        /// </summary>
        /// <param name="lmItemId"></param>
        /// <returns></returns>
        Task<ResponseData<object>> GetMallGoodsDetailAsync(string lmItemId);
    }
}
