using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.Shop.Dto
{
    /// <summary>
    /// Property names differ from GoodsCreateRequestDto (Delivery, LimitsPurchases), so the
    /// serialized field names differ too. It also holds Distribution, which the goods requests
    /// lack.
    /// </summary>
    public class GoodsInfoConfigDto
    {
        /// <summary>
        /// 送货设置
        /// </summary>
        public DeliveryConfitDto Delivery { get; set; }

        /// <summary>
        /// 限购设置
        /// </summary>
        public LimitPurchaseDto LimitsPurchases { get; set; }

        /// <summary>
        /// 赠品设置
        /// </summary>
        public List<GiftDto> Gifts { get; set; }

        /// <summary>
        /// 分销设置
        /// </summary>
        public DistributionConfigDto Distribution { get; set; }
    }
}
