using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.Goods.Admin.Dto
{
    /// <summary>
    /// 商品配置信息
    /// </summary>
    public class GoodsInfoConfigDto
    {
        /// <summary>
        /// 配送信息
        /// </summary>
        public DeliveryConfitDto Delivery { get; set; }

        /// <summary>
        /// 限购信息
        /// </summary>
        public LimitPurchaseDto LimitsPurchases { get; set; }

        /// <summary>
        /// 赠品信息
        /// </summary>
        public List<GiftDto> Gifts { get; set; }

        /// <summary>
        /// 分销配置信息
        /// </summary>
        public DistributionConfigDto Distribution { get; set; }
    }
}
