using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// Uses the same SKU type as GoodsUpdateRequestDto. Categories come back as CategoryDto objects
    /// instead of Guids, and there is no GoodsInfoIntroduce.
    /// </summary>
    public class GoodsDetailDto
    {

        /// <summary>
        /// 商品名称
        /// </summary>
        public GoodsBasicDetailInfoDto GoodsBasicInfo { get; set; }

        /// <summary>
        /// 商品规格
        /// </summary>
        public List<GoodsSKUUpdateDto> GoodsSkus { get; set; }

        /// <summary>
        /// 商品设置
        /// </summary>
        public StockAndPurchaseLimitsDto StockAndPurchaseLimits { get; set; }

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
