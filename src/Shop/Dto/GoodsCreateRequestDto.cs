using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// Only ChannelCode and SiteCode carry Required, and DataAnnotations puts the member name in
    /// place of {0}. Every nested part may arrive null. The SKUs use GoodsSKUDto, which has no
    /// SkuId.
    /// </summary>
    public class GoodsCreateRequestDto
    {
        /// <summary>
        /// 渠道code
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string ChannelCode { get; set; }

        /// <summary>
        /// 站点编码
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public string SiteCode { get; set; }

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
        public List<GoodsSKUDto> GoodsSkus { get; set; }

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
