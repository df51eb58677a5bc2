using System;
using System.Collections.Generic;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// Unlike the create request, it has no ChannelCode, SiteCode or Required attribute. It adds
    /// DeleteSkuId as a separate list of SKU ids.
    /// </summary>
    public class GoodsUpdateRequestDto
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        public GoodsBasicInfoDto GoodsBasicInfo { get; set; }

        /// <summary>
        /// 商品介绍
        /// </summary>
        public string GoodsInfoIntroduce { get; set; }

        /// <summary>
        /// 商品规格
        /// </summary>
        public List<GoodsSKUUpdateDto> GoodsSkus { get; set; }

        /// <summary>
        /// 商品设置
        /// </summary>
        public StockAndPurchaseLimitsDto StockAndPurchaseLimits { get; set; }

        /// <summary>
        /// 删除规格Id
        /// </summary>
        public List<Guid> DeleteSkuId { get; set; }

        /// <summary>
        /// 送货设置
        /// </summary>
        public DeliveryConfitDto DeliveryConfigs { get; set; }

        /// <summary>
        /// 赠品设置
        /// </summary>
        public List<GiftDto> Gifts { get; set; }


    }
}
