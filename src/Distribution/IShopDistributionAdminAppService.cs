using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Common;
using QuaviNia.XTime.Shop.Distribution.Dto.Admin;
using QuaviNia.XTime.Shop.Order.Dto.Admin;

namespace QuaviNia.XTime.Shop.Distribution
{
    /// <summary>
    /// 商品分销相关API
    /// </summary>
    public interface IShopDistributionAdminAppService : IApplicationService
    {
        #region 订单相关
        /// <summary>
        /// 订单退款回退分销配置( 直接回退 不增加回退记录 )
        /// <para>删除商品分销表信息并将分院退表对应数据库状态改成回退</para>
        /// </summary>
        /// <returns></returns>
        Task ShopDistributionCommissionRollBackAsync(List<ShopOrderGoodsDto> shopOrderGoodsDtoList, string siteCode);

        /// <summary>
        /// 订单退款回退分销配置( 直接回退 不增加回退记录 )
        /// <para>删除商品分销表信息并将分院退表对应数据库状态改成回退</para>
        /// </summary>
        /// <returns></returns>
        Task ShopDistributionCommissionRollBackAsync(Guid shopOrderGoodsId);
        #endregion

        #region 商品分销返回记录
        /// <summary>
        /// 商品分销返回记录分页查询
        /// </summary>
        /// <returns></returns>
        Task<ResponseData<PagedResultDto<ShopDistributionCommissionPageResponseDto>>> GetShopDistributionCommissionPageAsync(ShopDistributionCommissionPageRequestDto input);
        #endregion
    }
}
