using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Shop.Order.Dto.Admin;

namespace QuaviNia.XTime.Shop.Order
{
    /// <summary>
    /// 订单评价(管理后台)
    /// </summary>
    public interface IShopOrderGoodsReviewsAdminAppService : IApplicationService
    {
        /// <summary>
        /// 获取订单商品评价
        /// </summary>
        /// <param name="id">订单ID</param>
        /// <returns></returns>
        Task<ResponseData<List<ShopOrderGoodsReviewsResponseDto>>> ShopOrderGoodsReviewsAsync(Guid id);


        /// <summary>
        /// 回复订单商品评价
        /// </summary>
        /// <param name="id">订单ID</param>
        /// <returns></returns>
        Task<ResponseData<UpdateShopOrderGoodsReviewsResponseDto>> UpdateShopOrderGoodsReviewsAsync(Guid id, UpdateShopOrderGoodsReviewsRequestDto input);
    }
}
